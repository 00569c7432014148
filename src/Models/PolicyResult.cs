/*
 * Holds one policy search row: contract number and version, client name parts, organization
 * number, address, type and status codes and text, product, group contract and partner references,
 * a string inceptiondate, a changeisallowed flag and identity.
 */
namespace CyneLix.RestModels.Models
{
    public class PolicyResult
    {
        public int contractno { get; set; }
        public int contractversion { get; set; }
        public string clientname { get; set; }
        public string clientfirstname { get; set; }
        public string clientlastname { get; set; }
        public string organizationno { get; set; }
        public string address { get; set; }
        public string city { get; set; }
        public string contracttype { get; set; }
        public string contractstatus { get; set; }
        public string contracttypetext { get; set; }
        public string modelsearch { get; set; }
        public int productno { get; set; }
        public int groupcontractno { get; set; }
        public string groupcontractname { get; set; }
        public int partnerno { get; set; }
        public string partnername { get; set; }
        public string inceptiondate { get; set; }
        public bool changeisallowed { get; set; }
        public string identity { get; set; }
    }
}
