/*
 * Deserialization shapes for the external product type listing. The JSON array producttype maps to
 * ExternalProductTypes, and each entry is a plain record of description, category, id, sort order
 * and login flag.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CyneLix.RestModels.Models
{
    public class ProductTypes
    {
        [JsonPropertyName("producttype")]
        public List<ExternalProductType> ExternalProductTypes { get; set; }
    }

    public class ExternalProductType
    {
        public string productdescription { get; set; }
        public string productcategory { get; set; }
        public string productid { get; set; }
        public string registrationdate { get; set; }
        public int externalproductno { get; set; }
        public bool requireslogin { get; set; }
        public int sortorder { get; set; }
    }
}
