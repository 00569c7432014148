/*
 * Shows the health declaration only when the response has entries, and counts it valid when every
 * declaration item is valid or when there is nothing to check.
 */
using System.ComponentModel;
using System.Linq;
using System.Text.Json.Serialization;
using CyneLix.RestModels.Models;

namespace CyneLix.RestModels.QuoteDisplayModel
{
    [DisplayName("Hälsodeklaration")]
    public class HealthDeclarationField : BaseField
    {
        [JsonIgnore]
        public override bool IsEssential => true;
        [JsonIgnore]
        public override bool IsVisible => policyResponse?.healthdeclaration?.Any() ?? false;

        [JsonIgnore]
        public override bool IsValid => policyResponse?.HealthDeclaration?.All(i => i.IsValid) ?? true;
    }
}
