/*
 * Adds nothing to BaseField except the display name it is listed under.
 */
namespace CyneLix.RestModels.QuoteDisplayModel
{
    [System.ComponentModel.DisplayName("Objekttyper")]
    public class ObjectTypesField : BaseField
    {
        public ObjectTypesField()
        {
        }
    }
}
