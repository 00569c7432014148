/*
 * Defines the common base of the quote display fields and the polymorphic JSON mapping, which
 * writes each subclass with its type name as the discriminator. An unrecognised discriminator is
 * ignored, and the object is then read as a plain BaseField whose GetError text reports the
 * problem. Setting policyResponse stores the response and then calls PolicyResponseUpdated. The
 * container subclasses override that hook to copy Panel and the response into their children, so
 * one assignment at the root binds a whole tree. The virtual IsVisible, IsValid, IsEssential,
 * HasValue and ClearValue are neutral defaults that subclasses replace and containers combine over
 * their children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json.Serialization;
using CyneLix.RestModels.Code;
using CyneLix.RestModels.Models;

namespace CyneLix.RestModels.QuoteDisplayModel
{
    // Each registered string is the value JSON must carry in its $type property. JSON that still
    // uses a renamed or removed name falls back to a plain BaseField instead of failing.
    [JsonPolymorphic(IgnoreUnrecognizedTypeDiscriminators = true)]
    [JsonDerivedType(typeof(SeparatorField), "SeparatorField")]
    [JsonDerivedType(typeof(TextField), "TextField")]
    [JsonDerivedType(typeof(ImageField), "ImageField")]
    [JsonDerivedType(typeof(PolicyQuoteField), "PolicyQuoteField")]
    [JsonDerivedType(typeof(ExpandableField), "ExpandableField")]
    [JsonDerivedType(typeof(MultiColumnContainerField), "MultiColumnContainerField")]
    [JsonDerivedType(typeof(PolicySummaryField), "PolicySummaryField")]
    [JsonDerivedType(typeof(FAQListField), "FAQListField")]
    [JsonDerivedType(typeof(ClientDetailsField), "ClientDetailsField")]
    [JsonDerivedType(typeof(CoverSelectorField), "CoverSelectorField")]
    [JsonDerivedType(typeof(CoverageComparisonField), "CoverageComparisonField")]
    [JsonDerivedType(typeof(HealthDeclarationField), "HealthDeclarationField")]
    [JsonDerivedType(typeof(OptionalCoverageField), "OptionalCoverageField")]
    [JsonDerivedType(typeof(TermsField), "TermsField")]
    [JsonDerivedType(typeof(AdditionalObjectsField), "AdditionalObjectsField")]
    [JsonDerivedType(typeof(PreviousInsuranceField), "PreviousInsuranceField")]
    [JsonDerivedType(typeof(ParagraphField), "ParagraphField")]
    [JsonDerivedType(typeof(PolicyObjectContainerField), "PolicyObjectContainerField")]
    [JsonDerivedType(typeof(InfoContainerField), "InfoContainerField")]
    [JsonDerivedType(typeof(ActivitiesField), "ActivitiesField")]
    [JsonDerivedType(typeof(AdressesField), "AdressesField")]
    [JsonDerivedType(typeof(RevenuePerBusinessField), "RevenuePerBusinessField")]
    [JsonDerivedType(typeof(TotalRevenue), "TotalRevenue")]
    [JsonDerivedType(typeof(ObjectTypesField), "ObjectTypesField")]
    [JsonDerivedType(typeof(DeductionField), "DeductionField")]
    [JsonDerivedType(typeof(ConfirmExceptionField), "ConfirmExceptionField")]
    [JsonDerivedType(typeof(TermsAndPreSalesInfoField), "TermsAndPreSalesInfoField")]
    public class BaseField : IVisible
    {
        [JsonIgnore]
        private HandlePolicyResponse _policyResponse;
        // Fixed message for an object that deserialised as BaseField itself, for example when its
        // discriminator matches none of the registered subclasses.
        public string GetError()
        {
            return "BaseField har blivit felaktigt instansierad, antagligen beroende på en fälttyp som inte finns.";
        }
        // Defaults to true. The container and text fields read false as "stay visible even with no
        // visible children or no text".
        public virtual bool HideIfEmpty { get; set; } = true;
        [JsonIgnore]
        public List<string> CustomValidationMessages { get; set; } = new List<string>();

        public BaseField()
        {
        }

        public int Order { get; set; }

        // Uses the DisplayName attribute of the runtime type when one is present, and the class
        // name otherwise. For a TextField this gives the attribute text, not "TextField".
        // Container and quote fields build on this result.
        public virtual string GetFieldName()
        {
            var type = GetType();
            var attribute = type.GetCustomAttributes().FirstOrDefault(i => i is System.ComponentModel.DisplayNameAttribute) as System.ComponentModel.DisplayNameAttribute;
            if (attribute != null)
            {
                return attribute.DisplayName;
            }
            return type.Name;
        }

        [JsonIgnore]
        public HandlePolicyResponse policyResponse
        {
            get
            {
                return _policyResponse;
            }
            // The backing field is written before the hook runs, so an override of
            // PolicyResponseUpdated reads the new response rather than the old one.
            set
            {
                _policyResponse = value;
                PolicyResponseUpdated();
            }
        }

        [JsonIgnore]
        public virtual bool IsVisible { get { return true; } }

        public virtual bool IsEssential { get { return false; } }

        [JsonIgnore]
        public virtual bool IsValid { get { return true; } }

        [JsonIgnore]
        public virtual bool HasValue { get { return false; } }

        public virtual void ClearValue()
        {

        }

        [JsonIgnore]
        public virtual bool ShowValidationMessage { get; set; }


        // Settable only inside this assembly. The container fields copy their own Panel into each
        // child before they pass on the response.
        [JsonIgnore]
        public BasePanel Panel {
            get;
            internal set;
        }

        [JsonIgnore]
        public virtual bool ReadOnly
        {
            get;
            set;
        }

        // A field with no Panel counts as read-only: with ReadOnly false and Panel null, the ??
        // true fallback yields true.
        [JsonIgnore]
        public virtual bool IsReadOnly { get { return (ReadOnly || (Panel?.IsReadOnly ?? true)); } }

        // Runs after every policyResponse assignment, including null or a repeat of the same
        // value. The base version does nothing.
        protected virtual void PolicyResponseUpdated()
        {
        }

        // Raised only through RaiseOnChanged. With no subscribers, the null-conditional invoke
        // does nothing.
        public event EventHandler<QuoteFieldChangedEventArgs> OnChanged;
        protected virtual void RaiseOnChanged(QuoteFieldChangedEventArgs args)
        {
            OnChanged?.Invoke(this, args);
        }

        public class QuoteFieldChangedEventArgs
        {
            public QuoteFieldChangedEventArgs(BaseField field)
            {
                Field = field;
            }

            public BaseField Field { get; }
        }
    }
}
