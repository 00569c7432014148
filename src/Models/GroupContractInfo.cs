/*
 * Holds a group contract's number, version and name together with businessareano.
 */
namespace CyneLix.RestModels.Models
{
    public class GroupContractInfo
    {
        public int businessareano { get; set; }
        public int groupcontractno { get; set; }
        public int groupcontractversion { get; set; }
        public string groupcontractname { get; set; }
    }
}
