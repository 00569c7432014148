/*
 * Pairs a quote form definition with a QuoteForm instance.
 */
namespace CyneLix.RestModels.QuoteDisplayModel
{
    public class SubForm
    {
        public QuoteFormDefinition Definition { get; set; }
        public QuoteForm QuoteForm { get; set; }
    }
}
