/*
 * Holds one external product type: number, string id, category, description, a requireslogin flag
 * and a sortorder.
 */
namespace CyneLix.RestModels.Models
{
    public class ClaimGetExtProductTypeResult
    {
        public int externalproductno { get; set; }
        public string productid { get; set; }
        public string productcategory { get; set; }
        public string productdescription { get; set; }
        public bool requireslogin { get; set; }
        public int sortorder { get; set; }
    }
}
