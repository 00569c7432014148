/*
 * Holds a heading and a text whose templates are expanded against the current policy response on
 * every read. It reports itself essential from the stored Essential flag.
 */
using CyneLix.RestModels.Models;

namespace CyneLix.RestModels.QuoteDisplayModel
{
    [System.ComponentModel.DisplayName("Textstycke")]
    public class ParagraphField : BaseField
    {
        public ParagraphField()
        {
        }

        public string TitleHeading { get; set; }
        public string Text { get; set; }

        [System.Text.Json.Serialization.JsonIgnore]
        public string ExpandedTitle { get { return TitleHeading.ExpandTemplate(policyResponse); } }
        [System.Text.Json.Serialization.JsonIgnore]
        public string ExpandedText { get { return Text.ExpandTemplate(policyResponse); } }
        public bool Essential { get; set; }

        [System.Text.Json.Serialization.JsonIgnore]
        public override bool IsVisible
        {
            get
            {
                // Visible when either part expands to non-blank text. For example, an empty
                // heading with text that expands to spaces stays hidden unless HideIfEmpty is
                // false.
                return !string.IsNullOrWhiteSpace(Text.ExpandTemplate(policyResponse)) || !string.IsNullOrWhiteSpace(TitleHeading.ExpandTemplate(policyResponse)) || !HideIfEmpty;
            }
        }

        [System.Text.Json.Serialization.JsonIgnore]
        public override bool IsEssential
        {
            get
            {
                return Essential;
            }
        }
    }
}
