/*
 * Carries an info text for display, set by default to a placeholder string.
 */
using System.ComponentModel;

namespace CyneLix.RestModels.QuoteDisplayModel
{
    [DisplayName("Inforuta")]
    public class InfoContainerField : BaseField
    {
        public string InfoText { get; set; } = "Informationstext";
    }
}
