/*
 * Marks the quote summary block, which carries no data here and always reports itself essential.
 */
using System.Text.Json.Serialization;
using CyneLix.RestModels.Models;

namespace CyneLix.RestModels.QuoteDisplayModel
{
    [System.ComponentModel.DisplayName("Offertsummering")]
    public class PolicySummaryField : BaseField
    {
        [JsonIgnore]
        public override bool IsEssential { get { return true; } }

        public PolicySummaryField()
        {
        }
    }
}
