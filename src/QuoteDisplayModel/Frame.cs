/*
 * Describes one page of a quote form: display text, a background image and an ordered panel list,
 * plus runtime state kept out of JSON such as the active flag and links to the owning form and
 * policy response. Its validity and read-only status are derived from its panels and its owning
 * QuoteForm.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using CyneLix.RestModels.Models;

namespace CyneLix.RestModels.QuoteDisplayModel
{
    public class Frame
    {
        [JsonIgnore]
        public bool Active { get; set; } = false;
        [JsonIgnore]
        public HandlePolicyResponse policyResponse { get; set; }

        /// <summary>
        /// Hidden panels never make the frame invalid, and an empty panel list counts as valid.
        /// </summary>
        [JsonIgnore]
        public bool IsValid => Panels
            .All(i => !i.IsVisible || i.IsValid);

        public void PerformValidation() => Panels.ForEach(p => p.PerformValidation());

        public string Title { get; set; }

        public string Name { get; set; }

        public bool ShowProgressbar { get; set; }

        public bool IsThankyouPage { get; set; }

        public string PageTitle { get; set; }

        public string NavTitle { get; set; }

        public bool TopHeaderColor { get; set; }

        [JsonIgnore]
        public string GetNavTitle => string.IsNullOrWhiteSpace(NavTitle) ? PageTitle : NavTitle;

        [JsonIgnore]
        public bool ReadOnly { get; set; }
        /// <summary>
        /// Reads QuoteForm, which only QuoteForm.SetAllPolicyResponse sets, so that call must run
        /// before this is used.
        /// </summary>
        [JsonIgnore]
        public bool IsReadOnly => ReadOnly || QuoteForm.IsReadOnly;

        public PageImageUpload BackgroundImage { get; set; } = new PageImageUpload();

        public string Description { get; set; }

        public List<BasePanel> Panels { get; set; } = new List<BasePanel>();

        [JsonIgnore]
        public QuoteForm QuoteForm { get; internal set; }
    }
}
