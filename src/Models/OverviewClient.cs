using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace CyneLix.RestModels.Models
{
    /// <summary>
    /// Used for the my-pages client overview.
    /// </summary>
    public class OverviewClient
    {
        /// <summary>
        /// Client name.
        /// </summary>
        public string clientname { get; set; }

        /// <summary>
        /// Client organisation number.
        /// </summary>
        public string clientorgno { get; set; }

        /// <summary>
        /// Client partno.
        /// This is in fact not always the correct client number on a policy.
        /// </summary>
        public int clientno { get; set; }

        /// <summary>
        /// Falls back to the first registration whose organisation number and name both match when
        /// clientno is not positive; yields null if none match. Throws when clientorgno or
        /// clientname is null and the fallback runs.
        /// </summary>
        [JsonIgnore]
        public int? ClientNo { get { return clientno > 0 ? clientno : policyholder?.FirstOrDefault(i => { return clientorgno.Equals(i.policyholderorgno) && clientname.Equals(i.policyholdername); })?.clientno; } }

        /// <summary>
        /// The different registrations.
        /// </summary>
        public List<PolicyHolder> policyholder { get; set; } = new List<PolicyHolder>();
    }
}
