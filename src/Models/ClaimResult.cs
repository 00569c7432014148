/*
 * ClaimResult holds one claim summary row, with claimdate as a string and totalcost as a float.
 * LormenoResultList<T> wraps rows of any type with a hit count and a morehitsexists flag.
 */
using System.Collections.Generic;

namespace CyneLix.RestModels.Models
{
    public class ClaimResult
    {
        public int mainclaimno { get; set; }
        public int mainclaimversion { get; set; }
        public string externalclaimNo { get; set; }
        public string groupmembername { get; set; }
        public string groupmemberorganizationno { get; set; }
        public string insuredname { get; set; }
        public string insuredorganizationno { get; set; }
        public string claimdate { get; set; }
        public string claimtypename { get; set; }
        public string claimstatusname { get; set; }
        public float totalcost { get; set; }
        
    }

    public class LormenoResultList<T>
    {
        public int noofhits { get; set; }
        public bool morehitsexists { get; set; }
        /// <summary>
        /// Starts as an empty list, so an instance that is never given results still returns a
        /// non-null list.
        /// </summary>
        public List<T> results { get; set; } = new List<T>();
    }
}
