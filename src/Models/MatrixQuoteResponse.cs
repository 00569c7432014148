using FluentValidation;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CyneLix.RestModels.Models
{
    /// <summary>
    /// Recommendations.
    /// </summary>
    public class Recommendation
    {
        public string date { get; set; }
        public List<Recommendedvalue> recommendedvalue { get; set; } = new List<Recommendedvalue>();
    }

    /// <summary>
    /// Recommended values.
    /// </summary>
    public class Recommendedvalue
    {
        public int contractno { get; set; }
        public int locationno { get; set; }
        public int interestno { get; set; }
        public int objectno { get; set; }
        public int coverno { get; set; }
        public string value { get; set; }
        public string fieldname { get; set; } //storebelopp, maxförlustbelopp
        public string description { get; set; }
        public string text { get; set; }
    }

    /// <summary>
    /// A client's role on a policy; a client can be flagged as policy holder, coinsured, or both.
    /// </summary>
    public class ClientReference
    {
        /// <summary>
        /// The client's partner id.
        /// </summary>
        public int clientno { get; set; }

        /// <summary>
        /// The client's organization or personal ID number.
        /// </summary>
        public string organizationno { get; set; }

        /// <summary>
        /// The client's name.
        /// </summary>
        public string clientname { get; set; }

        /// <summary>
        /// <completionlist cref="bool"/>
        /// Whether the client is the policy holder.
        /// </summary>
        public bool isclient { get; set; }

        /// <summary>
        /// <completionlist cref="bool"/>
        /// Whether the client is a coinsured.
        /// </summary>
        public bool iscoinsured { get; set; }
    }

    /// <summary>
    /// Wording.
    /// </summary>
    public class Wording
    {
        public string wordingidentity { get; set; }
        public string wordingtype { get; set; }
        public string wordingtext { get; set; }
        public string effectivetodate { get; set; }
        public bool ismanuallyadded { get; set; }
        public string text { get; set; }
    }

    /// <summary>
    /// Policy wording.
    /// </summary>
    public class PolicyCover
    {
        public int coverno { get; set; }
        public int termno { get; set; }
        public int subtermno { get; set; }
        public string selection { get; set; }
        public string name { get; set; }
        public List<Wording> wordings { get; set; } = new List<Wording>();
    }
}
