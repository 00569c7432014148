/*
 * Describes one product for a quote: order, cobno, product and version, sales process and group
 * contract. policyexist and quoteexist each come with a contract number and version, and nothing
 * here keeps a flag consistent with its numbers.
 */
namespace CyneLix.RestModels.Models
{
    public class QueryProductResponse
    {
        public int order { get; set; }
        public int cobno { get; set; }
        public int productno { get; set; }
        public int cobproductversion { get; set; }
        public string productname { get; set; }
        public int salesprocessno { get; set; }
        public int groupcontractno { get; set; }
        public int groupcontractversion { get; set; }
        public bool policyexist { get; set; }
        public int policycontractno { get; set; }
        public int policycontractversion { get; set; }
        public bool quoteexist { get; set; }
        public int quotecontractno { get; set; }
        public int quotecontractversion { get; set; }
    }
}
