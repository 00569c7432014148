/*
 * Describes a premises type: a term group number and version, a description and its product field
 * dictionary.
 */
using System.Collections.Generic;

namespace CyneLix.RestModels.Models
{
    public class PremisesType
    {
        public int termgroupno { get; set; }
        public int termgroupversion { get; set; }
        public string description { get; set; }
        public List<ProductField> dictionary { get; set; } = new List<ProductField>();
    }
}
