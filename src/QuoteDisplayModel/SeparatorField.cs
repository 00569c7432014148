/*
 * Marks a divider in the layout, with its style given by SeparatorType.
 */
namespace CyneLix.RestModels.QuoteDisplayModel
{
    [System.ComponentModel.DisplayName("Avdelare")]
    public class SeparatorField : BaseField
    {
        public SeparatorField()
        {
        }
        
        public int SeparatorType { get; set; }
    }
}
