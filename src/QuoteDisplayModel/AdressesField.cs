/*
 * Adds nothing to BaseField beyond the display name it carries.
 */
namespace CyneLix.RestModels.QuoteDisplayModel
{
    [System.ComponentModel.DisplayName("Adresser")]
    public class AdressesField : BaseField
    {
        public AdressesField()
        {
        }
    }
}
