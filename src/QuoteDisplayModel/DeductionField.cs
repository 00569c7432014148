/*
 * Marks a deduction block in the layout and adds no data or behaviour to BaseField.
 */
using System.Runtime.CompilerServices;
using CyneLix.RestModels.Models;

namespace CyneLix.RestModels.QuoteDisplayModel
{
    [System.ComponentModel.DisplayName("Självriskfält")]
    public class DeductionField : BaseField
    {
        public DeductionField()
        {
        }
    }
}
