/*
 * A BaseField with no members of its own, only its display name.
 */
namespace CyneLix.RestModels.QuoteDisplayModel
{
    [System.ComponentModel.DisplayName("Omsättning per verksamhet")]
    public class RevenuePerBusinessField : BaseField
    {
        public RevenuePerBusinessField()
        {
        }
    }
}
