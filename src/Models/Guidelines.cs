/*
 * Shapes published text guidelines and document guidelines. Each carries a description, a category
 * code and name, and a publish window whose start is a string and whose end is typed as object, so
 * the end takes whatever the deserializer produces for it.
 */
namespace CyneLix.RestModels.Models
{
    /// <summary>
    /// Text guidelines.
    /// </summary>
    public class TextGuidelines
    {
        public string informationdescription { get; set; }
        public string contentdescription { get; set; }
        public string publishfromdate { get; set; }
        public object publishtodate { get; set; }
        public string informationcategory { get; set; }
        public string informationcategoryname { get; set; }
    }

    /// <summary>
    /// Document guidelines.
    /// </summary>
    public class DocumentGuidelines
    {
        public string documentdescription { get; set; }
        public string publishfromdate { get; set; }
        public object publishtodate { get; set; }
        public string documentcategory { get; set; }
        public string documentcategoryname { get; set; }
        public int dbrecid { get; set; }
    }
}
