/*
 * Pairs a policy field with its product field definition under a name that only this assembly can
 * set.
 */
using CyneLix.RestModels.Models;

namespace CyneLix.RestModels.QuoteDisplayModel
{
    public class FormField
    {
        public PolicyField PolicyField { get; set; }
        public ProductField ProductField { get; set; }
        public string Name { get; internal set; }
    }
}
