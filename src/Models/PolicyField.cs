/*
 * Links a policy's name/value fields to the product's field definitions. ProductField is a product
 * field definition built on BaseWSField, and its members lookupvalues, Data_type, inputrule and
 * description are used here. PolicyField takes its definition from Field or, failing that, from
 * ObjectTypeField. The typed getters parse the string value, and HasValue and IsValid both check
 * that value against the connected definition.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Serialization;
using System.Text.Json.Serialization;

namespace CyneLix.RestModels.Models
{
	[DebuggerDisplay("{fieldname} - {datatype}")]
    public class ProductField : BaseWSField<Lookupvalue>
    {
        [JsonIgnore]
        [XmlIgnore]
        public PolicyField Value { get; set; }
    }
    
    [DebuggerDisplay("{DebugDisplay}")]
    public class PolicyField
    {
        [JsonIgnore]
        [XmlIgnore]
        public ProductField Field { get; set; }
        [JsonIgnore]
        [XmlIgnore]
        public ProductField ObjectTypeField { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        public ProductField ConnectedField
        {
            get
            {
                // Field wins when both are set. Many members below need the result to be non-null.
                return this.Field ?? this.ObjectTypeField;
            }
        }

        [JsonIgnore]
        [XmlIgnore]
        public int ValueAsInt
        {
            get
            {
                // TryParse leaves 0 on failure, so null, blank or text such as "abc" all give 0.
                int.TryParse(this.value, out int result);
                return result;
            }
        }

        [JsonIgnore]
        [XmlIgnore]
        public decimal ValueAsDecimal
        {
            get
            {
                // Parsing uses the current culture. A blank value or unparsable text both give 0.
                decimal.TryParse(string.IsNullOrWhiteSpace(this.value) ? "0,0" : this.value, out decimal number);
                return number;
            }
        }

        [JsonIgnore]
        [XmlIgnore]
        public DateTime ValueAsDate
        {
            get
            {
                // A blank value gives the current date and time. Unparsable non-blank text makes
                // DateTime.Parse throw.
                return !string.IsNullOrWhiteSpace(this.value) ? DateTime.Parse(this.value) : DateTime.Now;
            }
        }

        [JsonIgnore]
        [XmlIgnore]
        public bool ValueAsBool => !string.IsNullOrWhiteSpace(this.value) && bool.Parse(this.value);

        [JsonIgnore]
        [XmlIgnore]
        public string ValueFromLookup => this.ConnectedField.lookupvalues.FirstOrDefault(i => i.value.Equals(this.value))?.description;

        /// <summary>
        /// The integer check comes first. For example, "0" or "-3" count as empty even if lookups
        /// exist. Fields with lookups need one of their listed values, and any other field needs
        /// non-blank text.
        /// </summary>
        public bool HasValue()
        {
            if (ConnectedField.Data_type == WSDatatype.Integer)
            {
                return this.ValueAsInt > 0;
            }
            else if (ConnectedField.lookupvalues.Count > 0)
            {
                return !string.IsNullOrWhiteSpace(this.value) && ConnectedField.lookupvalues.Any(i => i.value == this.value);
            }

            return !string.IsNullOrWhiteSpace(this.value);
        }

        public void ClearValue()
        {
            // Sets value to an empty string rather than null, so HasValue gives false afterwards.
            this.value = string.Empty;
        }

        public string name { get; set; }
        public string value { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        public List<string> CustomValidationMessages { get; set; } = new List<string>();

        [JsonIgnore]
        [XmlIgnore]
        public bool IsValid
        {
            get
            {
                // Each read reruns the validation and rewrites CustomValidationMessages.
                return PerformValidation();
            }
        }

        private bool PerformValidation()
        {
            // Clearing first keeps messages from earlier reads from piling up.
            CustomValidationMessages.Clear();

            if (ConnectedField == null)
            {
                CustomValidationMessages.Add("Fältet " + name + " saknar motsvarande fält i produkten.");
                return false;
            }

            // Only an exact, case-sensitive "M" makes the field mandatory.
            if (ConnectedField.inputrule == "M")
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    CustomValidationMessages.Add($"{ConnectedField.description} behöver fyllas i.");
                }
            }

            return !CustomValidationMessages.Any();
        }

        [JsonIgnore]
        [XmlIgnore]
        private string CalcValue
        {
            get
            {
                // Without lookup values the raw value is shown. Otherwise it shows the matching
                // description, or null if nothing matches. With no connected field the raw value is
                // shown too.
                if (!(ConnectedField?.lookupvalues.Any() ?? false))
                {
                    return this.value;
                }

                return this.ConnectedField.lookupvalues.FirstOrDefault(i => i.value.Equals(this.value))?.description;
            }
        }

        [JsonIgnore]
        [XmlIgnore]
        public string DebugDisplay => this.ConnectedField?.description + " - " + this.CalcValue;
    }
}
