/*
 * Two explicit casts convert between LormenoDocument, which holds content as a base64 string, and
 * LormenoFile, which holds raw bytes. Only name, description and content carry over.
 */
using System.Xml.Serialization;

namespace CyneLix.RestModels.Models
{
    public class LormenoDocument
    {
        public string filename { get; set; }
        public string filedescription { get; set; }
        public string data { get; set; }
        public static explicit operator LormenoDocument(LormenoFile file)
        {
            // Content must not be null; Convert.ToBase64String throws ArgumentNullException if it
            // is.
            string content = System.Convert.ToBase64String(file.Content);
            return new LormenoDocument() { filename = file.FileName, filedescription = file.Description, data = content };
        }
    }
    public class LormenoFile
    {
        public string FileName { get; set; }
        public string Description { get; set; }
        public byte[] Content { get; set; }
        public string ContentType { get; set; }
        public long Size { get; set; }

        public static explicit operator LormenoFile(LormenoDocument document)
        {
            byte[] targetArray = System.Convert.FromBase64String(document.data);
            // ContentType is always set to "application/pdf" and Size to the decoded length. Data
            // that is not valid base64 makes FromBase64String throw FormatException.
            return new LormenoFile() { FileName = document.filename, Description = document.filedescription, ContentType = "application/pdf", Content = targetArray, Size = targetArray.Length };
        }
    }
}
