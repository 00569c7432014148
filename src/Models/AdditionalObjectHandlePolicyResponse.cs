/*
 * Narrows a HandlePolicyResponse to one policy object. The key fields, filled from an object by
 * SetToObject, select the matching entry in policy.objects each time PolicyObject is read.
 * CopyWithPropertiesFromPolicyResponse builds a new response from an existing one, and its keys
 * stay 0 until SetToObject is called.
 */
using System.Linq;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace CyneLix.RestModels.Models
{
    public class AdditionalObjectHandlePolicyResponse : HandlePolicyResponse
    {
        [JsonIgnore]
        [XmlIgnore]
        public override PolicyObject PolicyObject
        {
            get
            {
                // The lookup compares only term group, object type and object number, so
                // termgroupversion and objectgroupno have no effect here. It returns null when no
                // object matches.
                return policy.objects.Where(i => i.termgroupno == termgroupno && i.objecttypeno == objecttypeno && i.objectno == objectno).FirstOrDefault();
            }
        }

        /// <summary>
        /// These keys carry JsonIgnore and XmlIgnore, so they exist only in memory and are lost on
        /// a serialization round trip.
        /// </summary>
        [JsonIgnore]
        [XmlIgnore]
        public int termgroupno { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        public int termgroupversion { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        public int objecttypeno { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        public int objectgroupno { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        public int objectno { get; set; }

        public void SetToObject(PolicyObject policyObject)
        {
            termgroupno = policyObject.termgroupno;
            termgroupversion = policyObject.termgroupversion;
            objecttypeno = policyObject.objecttypeno;
            objectgroupno = policyObject.objectgroupno;
            objectno = policyObject.objectno;
        }

        /// <summary>
        /// Only client, policy, product and matrix are assigned from the source, so PolicyObject
        /// finds nothing useful until the keys are set.
        /// </summary>
        public static AdditionalObjectHandlePolicyResponse CopyWithPropertiesFromPolicyResponse(HandlePolicyResponse policyResponse) => 
            new AdditionalObjectHandlePolicyResponse()
            {
                client = policyResponse.client,
                policy = policyResponse.policy,
                product = policyResponse.product,
                matrix = policyResponse.matrix,
            };
    }
}
