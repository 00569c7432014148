/*
 * Holds a business partner's number and name and the two flags isbroker and ismainbroker.
 */
#nullable disable

namespace CyneLix.RestModels.Models
{
    public class Businesspartner
    {
        public int partnerno { get; set; }
        public string partnername { get; set; }
        public bool isbroker { get; set; }
        public bool ismainbroker { get; set; }
    }
}
