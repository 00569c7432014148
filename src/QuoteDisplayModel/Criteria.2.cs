using System.ComponentModel;

namespace CyneLix.RestModels.QuoteDisplayModel
{
    /// <summary>
    /// Descriptions are the operator labels shown through DisplayName().
    /// </summary>
    public enum CriteriaOperators
    {
        [Description("Mindre än")]
        less,
        [Description("Större än")]
        greater,
        [Description("Lika med")]
        equals,
        [Description("Skilt från")]
        notEqual,
        [Description("Lika med eller större än")]
        greaterOrEquals,
        [Description("Lika med eller Mindre än")]
        lessOrEquals
    }

    /// <summary>
    /// Which property of a dictionary field a criterion compares.
    /// </summary>
    public enum DictionaryProperties
    {
        value,
        lookupvaluesCount
    }
}
