/*
 * Holds a whole quote form as an ordered list of frames, tracks which frame is active and combines
 * the validation of all frames. SetAllPolicyResponse must run after deserialization: it sets the
 * frame, panel and field back-references and gives each the same policy response. Navigation goes
 * through GotoFrame, which clears every active flag before setting the chosen one and then raises
 * FrameChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;
using CyneLix.RestModels.Models;

namespace CyneLix.RestModels.QuoteDisplayModel
{
    public class QuoteForm
    {
        [JsonIgnore]
        public int? termgroupno { get; set; }

        [JsonIgnore]
        public int? termgroupversion { get; set; }

        [JsonIgnore]
        public int? objecttypeno { get; set; }

        public string ProductCategory { get; set; }

        [JsonIgnore]
        public Models.ProductCategory Category => GetProductCategory();

        protected Models.ProductCategory GetProductCategory()
        {
            // A null, unknown or unparsable ProductCategory string falls back to Saknas instead of
            // throwing.
            if (Enum.TryParse<Models.ProductCategory>(ProductCategory, out var productCategory)) return productCategory;
            return Models.ProductCategory.Saknas;
        }

        public string BrandName { get; set; }

        public bool HasNavTop { get; set; }

        /// <summary>
        /// Falls back to the first frame when none is flagged active, and is null only when Frames
        /// is empty.
        /// </summary>
        [JsonIgnore]
        public Frame ActiveFrame => Frames.FirstOrDefault(i => i.Active) ?? Frames.FirstOrDefault();

        [JsonIgnore]
        public bool PresentValidationBanner { get; set; }

        public void PerformValidation() => Frames.ForEach(i => i.PerformValidation());

        [JsonIgnore]
        public bool IsValid => Frames.All(i => i.IsValid);

        [JsonIgnore]
        public bool ReadOnly { get; set; }
        [JsonIgnore]
        public bool IsReadOnly => ReadOnly;

        [JsonIgnore]
        public List<IQuoteValidation> Validation { get; set; } = new List<IQuoteValidation>();

        public PageImageUpload BrandImage { get; set; } = new PageImageUpload();

        public List<Frame> Frames { get; set; } = new List<Frame>();

        /// <summary>
        /// The last frame is used as the thank-you page; with no frames it passes null, so no frame
        /// is active but FrameChanged still fires.
        /// </summary>
        public void GotoThankYouPage() => GotoFrame(Frames.LastOrDefault());

        public event EventHandler<Frame> FrameChanged;

        public void GotoFrame(Frame frame)
        {
            Frames.ForEach(i => i.Active = false);
            if (frame != null) frame.Active = true;
            FrameChanged?.Invoke(this, frame);
        }

        public void SetAllPolicyResponse(HandlePolicyResponse policyResponse)
        {
            // The reference setup runs once, before the one response instance is handed to every
            // frame, panel and field.
            policyResponse.SetupOrRefreshFieldToFieldValueReferences();
            Frames.ForEach(i =>
            {
                i.QuoteForm = this;
                i.policyResponse = policyResponse;
            });

            // Pairs each panel with its parent frame so the panel's back-reference can be set.
            Frames.SelectMany(i => i.Panels.Select(j => new { ParentFrame = i, Panel = j })).ToList().ForEach(i =>
            {
                i.Panel.Frame = i.ParentFrame;
                i.Panel.policyResponse = policyResponse;
            });

            Frames
            .SelectMany(i => i.Panels)
            .SelectMany(i => i.Fields.Select(j => new { Field = j, Panel = i }))
            .ToList()
            .ForEach(i =>
            {
                i.Field.Panel = i.Panel;
                i.Field.policyResponse = policyResponse;
            });
        }
    }
}
