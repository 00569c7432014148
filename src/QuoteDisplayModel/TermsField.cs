/*
 * Groups child fields behind a set of criteria: it is visible only when every criterion holds and
 * at least one child is visible. When the response changes, it passes its panel and policy
 * response down to the children. It also forwards value checks and clearing to them.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.Json.Serialization;

namespace CyneLix.RestModels.QuoteDisplayModel
{
    [DisplayName("Villkors fält")]
    public class TermsField : BaseField
    {
        public List<Criteria> Criterias { get; set; } = new List<Criteria>();
        public List<BaseField> Fields { get; set; } = new List<BaseField>();

        public TermsField() { }
        [JsonIgnore]
        public override bool IsVisible => Criterias.All(i => i.Evaluate(policyResponse)) && Fields.Any(i => i.IsVisible);
        [JsonIgnore]
        public override bool IsEssential => Fields.Any(i => i.IsEssential && i.IsVisible);

        public string Headline { get; set; }
        protected override void PolicyResponseUpdated()
        {
            Fields.ForEach(f =>
            {
                f.Panel = Panel;
                f.policyResponse = policyResponse;
            });
        }

        [JsonIgnore]
        public override bool HasValue => Fields.Any(i => i.HasValue);

        public override void ClearValue()
        {
            Fields.ForEach(i => i.ClearValue());
        }
    }
}
