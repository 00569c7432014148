/*
 * A BaseField with nothing of its own except its display name.
 */
namespace CyneLix.RestModels.QuoteDisplayModel
{
    [System.ComponentModel.DisplayName("Bekräfta undantag")]
    public class ConfirmExceptionField : BaseField
    {
        public ConfirmExceptionField()
        {
        }
    }
}
