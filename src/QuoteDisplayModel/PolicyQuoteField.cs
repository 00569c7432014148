/*
 * Binds one display slot to a form field of the policy response by matching fieldidentifier
 * against the product field names, and can bind a second form field for a discount. The lookup
 * runs again on every read of Field, so the result follows the current response. Visibility needs
 * a located field and must pass the deduction rule. Validity combines the policy field's own check
 * with the mandatory flag, and value queries and clearing go straight to the underlying policy
 * field. The field always reports itself essential.
 */
using System;
using System.Linq;
using System.Text.Json.Serialization;
using CyneLix.RestModels.Code;
using CyneLix.RestModels.Models;

namespace CyneLix.RestModels.QuoteDisplayModel
{
    [System.ComponentModel.DisplayName("Offertfält")]
    public class PolicyQuoteField : BaseField
    {
        [JsonIgnore]
        public override bool IsEssential { get { return true; } }

        public string Title { get; set; }
        public bool TitleAbove { get; set; }
        public bool IsMandatory { get; set; }
        public string TooltipText { get; set; }
        public string TooltipContent { get; set; }

        public override bool ReadOnly { get; set; }

        public override string GetFieldName()
        {
            if (Field == null)
            {
                return base.GetFieldName();
            }
            // Field is null only when an identifier is set and nothing matches, or when no
            // response is bound. In that case only the base name is returned.
            return base.GetFieldName() + ": " + Field.ProductField.description;
        }


        /// <summary>
        /// Returned by LocateFormField when no identifier is set and no form field can be found.
        /// Field is therefore never null in that case.
        /// </summary>
        private FormField missingFormField = new FormField()
        { 
            Name = "Saknas!",
            PolicyField = new Models.PolicyField() { name = "Saknas!" },
            ProductField = new Models.ProductField() { fieldname = "Saknas!" }
        };

        private bool ShowDeductionOnlyIfVagnskada()
        {
            // Only an identifier exactly equal to "deduction" is restricted; this comparison is
            // case-sensitive, unlike the lookup. Every other field passes.
            if (!(fieldidentifier ?? "").Equals("deduction"))
            {
                return true;
            }

            // Reads policyResponse.PolicyObject directly, so both must be set. For term groups
            // 301, 304 and 1100, the field shows only if some cover name contains "Vagnskada", and
            // a missing CoverGroup hides it. Every other group shows it.
            switch (policyResponse.PolicyObject.termgroupno)
            {
                case 301:
                case 304:
                case 1100:
                    if (policyResponse.CoverGroup?.covers.Any(i => i.name.Contains("Vagnskada")) ?? false)
                    {
                        return true;
                    }
                    return false;
                default:
                    break;
            }
            return true;
        }

        public string fieldidentifier { get; set; }
        [JsonIgnore]
        public override bool IsVisible {
            get
            {
                return Field != null && ShowDeductionOnlyIfVagnskada();
            }
        }

        [JsonIgnore]
        public FormField Field
        {
            get
            {
                return LocateFormField(fieldidentifier);
            }
        }
        
        public enum PresentationFormat
        {
            Default,SelectList,RadioGroup,Checkbox,SelectListInsideCheckbox
        }

        public PresentationFormat Presentation { get; set; }

        public bool HideHeader { get; set; }
        
        public enum RadioGroupColumnOptions
        {
            OneColumn, TwoColumnDesktop, TwoColumn
        }

        public RadioGroupColumnOptions ColumnOption { get; set; }

        /// <summary>
        /// Located in the same way as Field, so an empty identifier also resolves to the first form
        /// field.
        /// </summary>
        public String discountfieldidentifier { get; set; }
        [JsonIgnore]
        public FormField DiscountField
        {
            get
            {
                return LocateFormField(discountfieldidentifier);
            }
        }
        public bool DiscountPresentation { get; set; }

        public PolicyQuoteField()
        {
        }
        
        [JsonIgnore]
        public override bool IsValid {
            get {
                return PerformValidation();
            }
        }


        private bool PerformValidation()
        {
            // No form field, or a missing PolicyField, counts as valid.
            if (Field?.PolicyField == null)
            {
                return true;
            }

            bool valid = Field.PolicyField.IsValid;
            // The policy field's own list is shared from here on, and the "mandatory" message
            // below is added to it.
            CustomValidationMessages = Field.PolicyField.CustomValidationMessages;

            if (IsMandatory && !Field.PolicyField.HasValue())
            {
                valid = false;
                CustomValidationMessages.Add("Fältet är obligatoriskt");
            }

            return valid;
        }

        [JsonIgnore]
        public override bool HasValue
        {
            get
            {
                return Field?.PolicyField?.HasValue() ?? false;
            }
        }

        public override void ClearValue()
        {
            Field?.PolicyField?.ClearValue();
        }

        private FormField LocateFormField(string fieldidentifier)
        {
            if (!string.IsNullOrWhiteSpace(fieldidentifier))
            {
                // Matches ProductField.fieldname case-insensitively. The result is null when
                // nothing matches or no response is bound.
                return policyResponse?.FormFields().FirstOrDefault(i => string.Equals(i.ProductField.fieldname, fieldidentifier, StringComparison.OrdinalIgnoreCase));
            }
            // Without an identifier, the first form field is used. If the response is null or has
            // no form fields, missingFormField is returned instead.
            return policyResponse?.FormFields().FirstOrDefault() ?? missingFormField;
        }
    }
}
