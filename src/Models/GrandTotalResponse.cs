/*
 * Models a nested grand total report. GrandtotalRootobject holds Grandtotal rows, each Grandtotal
 * holds Uwyear rows, and each Uwyear holds Groupcontract rows. Each level repeats the same counts,
 * premium figures and claim figures, and the two inner levels add a uwyear value. Every list
 * starts empty, so walking the tree needs no null checks unless a list is set to null.
 */
using System.Collections.Generic;

#nullable disable
namespace CyneLix.RestModels.Models
{
    public class GrandtotalRootobject
    {
        public List<Grandtotal> grandtotal { get; set; } = new List<Grandtotal>();
    }

    /// <summary>
    /// Top-level row, identified by groupcontractno, cobno, productno and partnerno, with no uwyear
    /// field.
    /// </summary>
    public class Grandtotal
    {
        public int groupcontractno { get; set; }
        public int cobno { get; set; }
        public int productno { get; set; }
        public int partnerno { get; set; }
        public string groupcontractname { get; set; }
        public string productname { get; set; }
        public int policyinceptioncount { get; set; }
        public int policyinforcecount { get; set; }
        public float annualpremium { get; set; }
        public float earnedpremium { get; set; }
        public int claimcount { get; set; }
        public float claimtotalcost { get; set; }
        public float claimfactor { get; set; }
        public List<Uwyear> uwyears { get; set; } = new List<Uwyear>();
    }

    /// <summary>
    /// Middle-level row: it adds uwyear to the Grandtotal fields and nests its own Groupcontract
    /// list.
    /// </summary>
    public class Uwyear
    {
        public int groupcontractno { get; set; }
        public int cobno { get; set; }
        public int productno { get; set; }
        public int partnerno { get; set; }
        public string groupcontractname { get; set; }
        public int uwyear { get; set; }
        public string productname { get; set; }
        public int policyinceptioncount { get; set; }
        public int policyinforcecount { get; set; }
        public float annualpremium { get; set; }
        public float earnedpremium { get; set; }
        public int claimcount { get; set; }
        public float claimtotalcost { get; set; }
        public float claimfactor { get; set; }
        public List<Groupcontract> groupcontract { get; set; } = new List<Groupcontract>();
    }

    /// <summary>
    /// Leaf row with the Uwyear fields but no nested list. C# names are case-sensitive, so this
    /// Groupcontract is a different type from GroupContract in the same namespace, which holds a
    /// full group contract record.
    /// </summary>
    public class Groupcontract
    {
        public int groupcontractno { get; set; }
        public int cobno { get; set; }
        public int productno { get; set; }
        public int partnerno { get; set; }
        public string groupcontractname { get; set; }
        public int uwyear { get; set; }
        public string productname { get; set; }
        public int policyinceptioncount { get; set; }
        public int policyinforcecount { get; set; }
        public float annualpremium { get; set; }
        public float earnedpremium { get; set; }
        public int claimcount { get; set; }
        public float claimtotalcost { get; set; }
        public float claimfactor { get; set; }
    }

}
