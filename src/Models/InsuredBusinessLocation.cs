/*
 * Models an insured party's addresses, premises and businesses. Address carries row, area and
 * contact fields plus flags for its roles; Premises groups dynamic policy fields and objects under
 * an interest number and a business number; Business names a trade with an industry code.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CyneLix.RestModels.Models
{
    /// <summary>
    /// Represents a postal address.
    /// </summary>
    public class Address
    {
        public int addressno { get; set; }
        public string addressrow1 { get; set; }
        public string addressrow2 { get; set; }
        public string addressrow3 { get; set; }
        public string areacode { get; set; }
        public string areacodetype { get; set; }
        public string city { get; set; }
        public string country { get; set; }
        public string email { get; set; }
        public bool isprimaryaddress { get; set; }
        public bool ispostaladdress { get; set; }
        public bool isvisitoraddress { get; set; }
        public bool isinvoiceaddress { get; set; }
        public bool isotheraddress { get; set; }
        public bool issubbranch { get; set; }

        /// <summary>
        /// Read-only alias for the first address row, ignored by JSON so it is neither written nor
        /// read as a second copy.
        /// </summary>
        [JsonIgnore]
        public string address => addressrow1;

        /// <summary>
        /// Ser addressfält till tom sträng.
        /// </summary>
        public void ClearFieldsForGdpr()
        {
            // Blanks the text and contact fields but keeps addressno and the role flags, so the
            // record still identifies the same address slot.
            addressrow1 = "";
            addressrow2 = "";
            addressrow3 = "";
            areacode = "";
            areacodetype = "";
            city = "";
            country = "";
            email = "";
        }
    }

    /// <summary>
    /// A property is an object with dynamic fields and a location.
    /// </summary>
    public class Premises
    {
        public int interestno { get; set; }
        public int businessno { get; set; }
        /// <summary>
        /// Both lists start empty, so callers can add to them without a null check unless a
        /// deserialized payload sets them to null.
        /// </summary>
        public List<PolicyField> data { get; set; } = new List<PolicyField>();
        public List<PolicyObject> objects { get; set; } = new List<PolicyObject>();
    }

    /// <summary>
    /// A business carried on by the insured.
    /// </summary>
    public class Business
    {
        public string industrycode { get; set; }
        public bool ismainbusiness { get; set; }
        public string businessname { get; set; }
    }
}
