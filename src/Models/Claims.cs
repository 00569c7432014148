/*
 * Plain data shapes for claim type listings, claim products grouped under a named type, countries
 * and area codes. They are mostly filled by JSON deserialization.
 */
namespace CyneLix.RestModels.Models
{
    using System;
    using System.Collections.Generic;
    using System.Text.Json.Serialization;
    using System.Xml.Serialization;

    public class InsuranceClaimTypes
    {
        /// <summary>
        /// The list starts empty, so claimtype is non-null unless it is explicitly set to null.
        /// </summary>
        public InsuranceClaimTypes()
        {
            this.claimtype = new List<InsuranceClaimType>();
        }

        [JsonPropertyName("claimtype")]
        public List<InsuranceClaimType> claimtype { get; set; }

    }

    public class InsuranceClaimType
    {
        /// <summary>
        /// The type is exposed by default and is hidden only when the input sets
        /// exposetoexternalgui to false.
        /// </summary>
        public InsuranceClaimType()
        {
            this.exposetoexternalgui = true;
        }

        /// <summary>
        /// The description that would be exposed on websites
        /// </summary>
        [Obsolete("Use the one prefixed with external")]
        public string claimtypedescription { get; set; }

        [Obsolete("Use the one prefixed with external")]
        public string claimtypeinformation { get; set; }

        /// <summary>
        /// When the user clicks the choice, they are redirected to this url
        /// </summary>
        public string claimquestionformurl { get; set; }

        public int externalproductno { get; set; }

        public string externalclaimtypedescription { get; set; }

        public string externalclaimtypeinformation { get; set; }

        public string extclaimtypeinformationsubpoint { get; set; }

        public int contractno { get; set; }
        public bool sendemailconformationonnewapp { get; set; }
        public string confirmationdocumentcode { get; set; }

        public int cobno { get; set; }

        public int sortorder { get; set; }
        public string disclaimertext { get; set; }
        public bool enableactiveaction { get; set; }
        public string registrationdate { get; set; }
        public bool requireslogin { get; set; }
        public int externalclaimtypeno { get; set; }
        public bool exposetoexternalgui { get; set; }
    }
}
