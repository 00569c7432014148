/*
 * Adds nothing to BaseField except the display name it is listed under.
 */
namespace CyneLix.RestModels.QuoteDisplayModel
{
    [System.ComponentModel.DisplayName("Verksamheter")]
    public class ActivitiesField : BaseField
    {
        public ActivitiesField()
        {
        }
    }
}
