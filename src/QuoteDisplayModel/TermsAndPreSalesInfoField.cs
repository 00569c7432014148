/*
 * Adds no behaviour to BaseField; only the display name set on it differs.
 */
namespace CyneLix.RestModels.QuoteDisplayModel
{
    [System.ComponentModel.DisplayName("Villkor och förköpsinformation")]
    public class TermsAndPreSalesInfoField : BaseField
    {
        public TermsAndPreSalesInfoField()
        {
        }
    }
}
