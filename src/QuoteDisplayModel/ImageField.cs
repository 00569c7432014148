/*
 * Carries image data for the layout: an upload reference, a URL reference, an EInputMethod of
 * Embedded or Url, a name, a size and a MIME type. No logic runs here.
 */
using System;

namespace CyneLix.RestModels.QuoteDisplayModel
{
    [System.ComponentModel.DisplayName("Bildfält")]
    public class ImageField : BaseField
    {
        public ImageField()
        {
        }

        public String ImageUrlReference { get; set; }
        public String ImageUploadReference { get; set; }
        public String Name { get; set; }
        public Int32 Size { get; set; }
        public string MimeType { get; set; }

        public EInputMethod InputMethod { get; set; }

        public enum EInputMethod
        {
            Embedded,
            Url
        }
    }
}
