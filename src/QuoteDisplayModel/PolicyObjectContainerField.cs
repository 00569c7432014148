/*
 * Holds a list of child fields that can be shown behind expand and close headlines, and forwards
 * Panel and the policy response to them when its own response is set. Visibility, validity, the
 * essential flag, value state and clearing all come from the children.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace CyneLix.RestModels.QuoteDisplayModel
{
    [System.ComponentModel.DisplayName("Fältlista")]
    public class PolicyObjectContainerField : BaseField
    {
        public override string GetFieldName()
        {
            // The children's names are joined first. Two children named "X" and "Y" give "X, Y
            // (Fältlista)", and an empty list gives " (Fältlista)".
            return string.Join(", ", Fields.Select(i=>i.GetFieldName())) + " ("+base.GetFieldName()+")";
        }

        public List<BaseField> Fields { get; set; } = new List<BaseField>();
        public PolicyObjectContainerField()
        {
        }

        protected override void PolicyResponseUpdated()
        {
            Fields.ForEach(f => {
                f.Panel = Panel;
                f.policyResponse = policyResponse;
            });
        }

        public bool Expandable { get; set; }
        public bool ClearValuesOnClose { get; set; }
        public string ExpandHeadline { get; set; }
        public string CloseHeadline { get; set; }

        [JsonIgnore]
        public override bool IsVisible
        {
            get
            {
                return Fields.Any(i => i.IsVisible) || !HideIfEmpty;
            }
        }

        [JsonIgnore]
        public override bool IsEssential
        {
            get
            {
                return Fields.Any(i => i.IsEssential && i.IsVisible);
            }
        }
        [JsonIgnore]
        public override bool IsValid
        {
            get
            {
                // Only visible children are checked. With none visible, the container is valid.
                return Fields.Where(i => i.IsVisible).All(i => i.IsValid);
            }
        }

        [JsonIgnore]
        public override bool HasValue
        {
            get
            {
                return Fields.Any(i => i.HasValue);
            }
        }

        public override void ClearValue()
        {
            Fields.ForEach(i => i.ClearValue());
        }

    }
}
