/*
 * Describes a validation result with its own validity, its messages and nested child validators,
 * which together form a tree of checks.
 */
using System.Collections.Generic;

namespace CyneLix.RestModels.QuoteDisplayModel
{
    public interface IQuoteValidation
    {
        bool IsValid { get; }
        List<ValidationMessage> Messages { get; }
        List<IQuoteValidation> ChildValidators { get; }
    }
}
