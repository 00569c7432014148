/*
 * Groups child fields under a headline and ingress, and passes its Panel and policy response down
 * to them whenever its own response is set. Its visibility, validity, essential flag and value
 * state come from the children, and clearing it clears every child.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace CyneLix.RestModels.QuoteDisplayModel
{
    [System.ComponentModel.DisplayName("Expanderbart fält")]
    public class ExpandableField : BaseField
    {
        public List<BaseField> ExpandableFields { get; set; } = new List<BaseField>();
        public ExpandableField()
        {
        }

        /// <summary>
        /// A Headline of "A" gives "A(Expanderbart fält)". A null Headline leaves just
        /// "(Expanderbart fält)".
        /// </summary>
        public override string GetFieldName()
        {
            return Headline + "(" + base.GetFieldName() + ")";
        }

        protected override void PolicyResponseUpdated()
        {
            ExpandableFields.ForEach(f => {
                // Panel is set before policyResponse because the child's setter fires its own
                // hook, and in a nested container that hook copies Panel further down.
                f.Panel = Panel;
                f.policyResponse = policyResponse;
            });
        }

        public string Headline { get; set; }
        public string Ingress { get; set; }
        
        public bool UsePanelBase { get; set; }

        public bool EnspaltigOmfattning { get; set; }

        [JsonIgnore]
        public override bool IsValid
        {
            get
            {
                // Hidden children are skipped, so an empty list, or one where every child is
                // hidden, counts as valid.
                return ExpandableFields.Where(i => i.IsVisible).All(i => i.IsValid);
            }
        }
        [JsonIgnore]
        public override bool IsVisible
        {
            get
            {
                return ExpandableFields.Any(i => i.IsVisible) || !HideIfEmpty;
            }
        }
        [JsonIgnore]
        public override bool IsEssential
        {
            get
            {
                return ExpandableFields.Any(i => i.IsEssential && i.IsVisible);
            }
        }
        [JsonIgnore]
        public override bool HasValue
        {
            get
            {
                return ExpandableFields.Any(i => i.HasValue);
            }
        }

        public override void ClearValue()
        {
            ExpandableFields.ForEach(i => i.ClearValue());
        }
    }
}
