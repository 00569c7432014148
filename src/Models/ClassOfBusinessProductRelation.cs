using System;

namespace CyneLix.RestModels.Models
{
    /// <summary>
    /// Defines the <see cref="ClassOfBusinessProductRelation" />. This is a schema over which cob a product belongs to.
    /// </summary>
    public class ClassOfBusinessProductRelation
    {
        public int cobno { get; set; }
        public int productno { get; set; }
        public int cobproductversion { get; set; }
        public DateTime effectivefromdate { get; set; }
        public DateTime? effectivetodate { get; set; }
        public string productname { get; set; }
        public int sortorder { get; set; }
    }
}
