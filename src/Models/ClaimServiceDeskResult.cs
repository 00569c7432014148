/*
 * Holds one service desk search row: contract number and version, client name, organization
 * number, address, city, registrationno, masterobjecttext and a paid flag.
 */
#nullable disable

namespace CyneLix.RestModels.Models
{
    public class ClaimServiceDeskResult
    {
        public int contractno { get; set; }
        public int contractversion { get; set; }
        public string clientname { get; set; }
        public string organizationno { get; set; }
        public string address { get; set; }
        public string city { get; set; }
        public string registrationno { get; set; }
        public string masterobjecttext { get; set; }
        public bool paid { get; set; }
    }
}
