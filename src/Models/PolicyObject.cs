using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Text.Json.Serialization;

namespace CyneLix.RestModels.Models
{
    /// <summary>
    /// Contains information about one object in a policy. The object is represented by a list of fields, a list of
    /// wordings and a list of covers.
    /// </summary>
    public class PolicyObject
    {
        [JsonIgnore]
        [XmlIgnore]
        public Objectgroup ProductObject { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        public Objecttype ProductObjectType { get; set; }

        /// <summary>
        /// Name comparison ignores case. Returns null when there is no such field.
        /// </summary>
        public PolicyField GetField(string name) => this.data.FirstOrDefault(i => i.name.Equals(name, System.StringComparison.InvariantCultureIgnoreCase));

        //id
        public int objectno { get; set; }
        public int termgroupno { get; set; }
        public int termgroupversion { get; set; }
        public int objecttypeno { get; set; }
        public int objectgroupno { get; set; }
        //data
        public List<PolicyField> data { get; set; } = new List<PolicyField>();
        //covers
        public List<Wording> wordings { get; set; } = new List<Wording>();
        public List<PolicyCover> covers { get; set; } = new List<PolicyCover>();
        //extra
        public int deductionno { get; set; }
        /// <summary>
        /// Premium and tax are float, so amounts are not exact decimals.
        /// </summary>
        public float annualpremiumgross { get; set; }
        public float annualtax { get; set; }
        public string termgroupname { get; set; }
        public string objecttypename { get; set; }
        public string objectname { get; set; }
        public string objectdescription { get; set; }
        public int objectmodelyear { get; set; }
    }
}
