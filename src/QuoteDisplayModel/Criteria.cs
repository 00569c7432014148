/*
 * Describes one display condition and evaluates it against a policy response. Evaluate either
 * checks that an extra with a given term number is selected, or finds a product field by name. It
 * then compares that field's value, or its lookup value count, with Value parsed to the field's
 * data type, using the operator named in comparisonString.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text.Json.Serialization;
using CyneLix.RestModels.Models;

namespace CyneLix.RestModels.QuoteDisplayModel
{
    public enum CriteriaOperators
    {
        [Description("Mindre än")]
        less = -2,
        [Description("Lika med eller Mindre än")]
        lessOrEquals = -1,
        [Description("Lika med")]
        equals = 0,
        [Description("Lika med eller större än")]
        greaterOrEquals = 1,
        [Description("Större än")]
        greater = 2,
        [Description("Skilt från")]
        notEqual = 3
    }

    public enum DictionaryProperties
    {
        value,
        lookupvaluesCount
    }
    public class Criteria
    {
        public string PolicyFieldName { get; set; }
        public string Value { get; set; }
        public int? TermNoSelected { get; set; }
        public string comparisonString { get; set; }
        public string SelectedDictionaryPropertyStr{ get; set; } 

        /// <summary>
        /// Parsed on every read; the name "greaterOrEquals" and the numeric string "1" both give
        /// greaterOrEquals, and an unknown string throws.
        /// </summary>
        [JsonIgnore]
        public CriteriaOperators comparison => Enum.Parse<CriteriaOperators>(comparisonString); 
        /// <summary>
        /// A null or empty string means value, so the field's own value is compared.
        /// </summary>
        [JsonIgnore]
        public DictionaryProperties SelectedDictionaryProperty => !string.IsNullOrEmpty(SelectedDictionaryPropertyStr) ? Enum.Parse<DictionaryProperties>(SelectedDictionaryPropertyStr) : DictionaryProperties.value;

        public bool Evaluate(HandlePolicyResponse hpr)
        {
            // A positive term number takes precedence over any field comparison: the result is
            // simply whether a selected extra has that term number.
            if (TermNoSelected != null && TermNoSelected > 0)
            {
                return hpr.SelectedExtras.Any(i => i.termno == TermNoSelected);
            }

            // No field name means no condition, so the check passes.
            if (string.IsNullOrWhiteSpace(PolicyFieldName))
                return true;

            var fieldValue = hpr?.ProductFields.FirstOrDefault(i => i.fieldname == PolicyFieldName);

            if (fieldValue == null)
                return false;

            // Compares the number of lookup values; for example, 3 values with operator greater
            // and Value "2" gives true.
            if (SelectedDictionaryProperty == DictionaryProperties.lookupvaluesCount)
            {
                return CompareValues(comparison, fieldValue.lookupvalues.Count, int.Parse(Value));
            }

            // Value is parsed for each data type, so a string that does not fit the type throws a
            // FormatException; None and unknown types never match.
            switch (fieldValue.Data_type)
            {
                case WSDatatype.None:
                    return false;
                case WSDatatype.Logical:
                    return CompareValues(comparison, fieldValue.Value.ValueAsBool, bool.Parse(Value));
                case WSDatatype.Character:
                    return CompareValues(comparison, fieldValue.Value.value, Value);
                case WSDatatype.Integer:
                    return CompareValues(comparison, fieldValue.Value.ValueAsInt, int.Parse(Value));
                case WSDatatype.Decimal:
                    return CompareValues(comparison, fieldValue.Value.ValueAsDecimal, decimal.Parse(Value));
                case WSDatatype.Date:
                    // Only the date part is compared, so times of day are ignored.
                    return CompareValues(comparison, fieldValue.Value.ValueAsDate.Date, DateTime.Parse(Value).Date);
                default:
                    return false;
            }
        }

        protected bool CompareValues<T>(CriteriaOperators criteria, T v1, T v2) where T : IComparable<T>
        {
            // The result follows the sign of CompareTo; for strings that comparison is
            // culture-sensitive.
            switch (criteria)
            {
                case CriteriaOperators.less:
                    return v1.CompareTo(v2) < 0;
                case CriteriaOperators.greater:
                    return v1.CompareTo(v2) > 0;
                case CriteriaOperators.equals:
                    return v1.CompareTo(v2) == 0;
                case CriteriaOperators.notEqual:
                    return v1.CompareTo(v2) != 0;
                case CriteriaOperators.greaterOrEquals:
                    return v1.CompareTo(v2) >= 0;
                case CriteriaOperators.lessOrEquals:
                    return v1.CompareTo(v2) <= 0;
                default:
                    System.Diagnostics.Debug.Assert(false, "No case for criteria walking here");
                    return false;
            }
        }
    }
}
