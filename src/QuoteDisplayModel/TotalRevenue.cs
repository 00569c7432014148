/*
 * A BaseField with nothing added except the display name it shows.
 */
namespace CyneLix.RestModels.QuoteDisplayModel
{
    [System.ComponentModel.DisplayName("Total omsättning")]
    public class TotalRevenue : BaseField
    {
        public TotalRevenue()
        {
        }
    }
}
