/*
 * Marks the cover selection field as essential and adds no other behaviour.
 */
using System.ComponentModel;
using CyneLix.RestModels.Models;

namespace CyneLix.RestModels.QuoteDisplayModel
{
    [DisplayName("Omfattning")]
    public class CoverSelectorField : BaseField
    {
        public override bool IsEssential => true;
    }
}
