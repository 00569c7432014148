/*
 * Describes an image attached to a page, given either by URL or as an upload reference, along with
 * its name, size and MIME type.
 */
using System.Text.Json.Serialization;
using CyneLix.RestModels.Models;

namespace CyneLix.RestModels.QuoteDisplayModel
{
    public class PageImageUpload
    {
        public PageImageUpload()
        {
        }

        public string ImageUrlReference { get; set; }
        public string ImageUploadReference{ get; set; } 
        public string Name { get; set; }
        public int Size { get; set; }
        public string MimeType{ get; set; }
        public EInputMethod InputMethod{ get; set; }

        /// <summary>
        /// True when either reference is non-blank, whatever InputMethod says.
        /// </summary>
        [JsonIgnore]
        public bool HasImage => !string.IsNullOrWhiteSpace(ImageUrlReference) || !string.IsNullOrWhiteSpace(ImageUploadReference);

        public enum EInputMethod
        {
            Embedded, Url
        }
    }
}
