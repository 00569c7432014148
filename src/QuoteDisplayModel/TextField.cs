/*
 * Shows text whose template is expanded against the policy response, with an Essential flag taken
 * from the data.
 */
using CyneLix.RestModels.Models;

namespace CyneLix.RestModels.QuoteDisplayModel
{
    [System.ComponentModel.DisplayName("Textfält")]
    public class TextField : BaseField
    {
        public TextField()
        {
        }

        public string Text { get; set; }
        public bool Essential { get; set; }

        [System.Text.Json.Serialization.JsonIgnore]
        public override bool IsVisible { get {
                // Hidden when the expanded text is blank, unless HideIfEmpty is false.
                return !string.IsNullOrWhiteSpace(Text.ExpandTemplate(policyResponse)) || !HideIfEmpty;
            } }

        [System.Text.Json.Serialization.JsonIgnore]
        public override bool IsEssential { get {
                return Essential;
            } }
    }
}
