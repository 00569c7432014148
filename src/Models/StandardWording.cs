/*
 * Holds one product wording entry with the same members as Regulation, including wordingtext and
 * thetext.
 */
namespace CyneLix.RestModels.Models
{
    public class StandardWording
    {
        public string productname { get; set; }
        public string wordingtype { get; set; }
        public string wordingname { get; set; }
        public string revisionid { get; set; }
        public string revisionname { get; set; }
        public bool hasdocument { get; set; }
        public string wordingtext { get; set; }
        public string thetext { get; set; }
    }
}
