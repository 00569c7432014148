/*
 * Exposes visibility state: a settable hide-when-empty flag plus read-only visible and essential
 * flags.
 */
namespace CyneLix.RestModels.QuoteDisplayModel
{
    public interface IVisible
    {
        bool HideIfEmpty { get; set; }
        bool IsVisible { get; }
        bool IsEssential { get; }
    }
}
