namespace CyneLix.RestModels.QuoteDisplayModel
{
    /// <summary>
    /// The plain panel: fields only, nothing of its own.
    /// </summary>
    public class StandardPanel : BasePanel
    {
    }
}
