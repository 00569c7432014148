/*
 * Groups the fields on a page and is written with its concrete class name under "$type", so
 * BasePanelConverter can rebuild the right subclass. Visibility and validity are recomputed from
 * the fields on every read.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using CyneLix.RestModels.Code;
using CyneLix.RestModels.Models;

namespace CyneLix.RestModels.QuoteDisplayModel
{
    /// <summary>
    /// A group of fields on a page, read and written by its concrete class name in "$type".
    /// </summary>
    [JsonConverter(typeof(BasePanelConverter))]
    public abstract class BasePanel
    {
        [JsonPropertyName("$type")]
        public string PanelType => GetType().Name;

        public List<BaseField> Fields { get; set; } = new List<BaseField>();

        [JsonIgnore]
        public Frame Frame { get; internal set; }

        [JsonIgnore]
        public HandlePolicyResponse policyResponse { get; set; }

        [JsonIgnore]
        public bool IsVisible => Fields.Any(i => i.IsVisible);

        /// <summary>
        /// Hidden fields never count, so a panel with no visible fields is valid.
        /// </summary>
        [JsonIgnore]
        public bool IsValid => Fields.Where(i => i.IsVisible).All(i => i.IsValid);

        public void PerformValidation() => Fields.ForEach(i => i.ShowValidationMessage = true);

        [JsonIgnore]
        public bool ReadOnly { get; set; }
        [JsonIgnore]
        public bool IsReadOnly => ReadOnly || Frame.IsReadOnly;
    }
}
