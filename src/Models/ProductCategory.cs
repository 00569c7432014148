/*
 * Lists product categories by Swedish name. Members whose identifier differs from the wanted label
 * carry a Description, which DisplayName returns; the others display as their identifier.
 */
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace CyneLix.RestModels.Models
{
    public enum ProductCategory
    {
        Bil,
        [Description("Släpvagn")]
        Släp,
        [Description("MC")]
        Mc,
        [Description("ATV")]
        Atv,
        Snöskoter,
        Hund,
        Katt,
        Vattenskoter,
        Båt,
        Drönare,
        Saknas,
        [Description("Företag")]
        Företag
    }
}
