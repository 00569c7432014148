/*
 * A health declaration question with typed views over its string answer. The boolean and date
 * accessors read and write the same value field in fixed formats. The validity check combines the
 * mandatory rule with whether an answer is present.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using System.Xml.Serialization;
using CyneLix.RestModels.Code;

namespace CyneLix.RestModels.Models
{
    public class HealthDeclarationQuestion : QuestionBase
    {
        [XmlIgnore]
        [JsonIgnore]
        public string HTMLDataType
        {
            get
            {
                // Any datatype code other than these three, including null, falls back to "text".
                switch (datatype)
                {
                    case "C":
                        return "text";
                    case "I":
                        return "number";
                    case "D":
                        return "date";
                }
                return "text";
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public bool IsMandatory => string.Equals(rule, "M", StringComparison.InvariantCultureIgnoreCase);

        /// <summary>
        /// Optional questions are always valid; mandatory ones need some non-whitespace character.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public bool IsValid => !IsMandatory || !string.IsNullOrWhiteSpace(value);

        public List<HealthDeclarationOptions> answeroptions { get; set; } = new List<HealthDeclarationOptions>();

        [JsonIgnore]
        [XmlIgnore]
        public QuestionGroup Parent { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        public bool ValueAsBool
        {
            // Only an exact "J" reads as true.
            get { return value == "J"; }
            set { this.value = value ? "J" : "N"; }
        }

        [JsonIgnore]
        [XmlIgnore]
        public DateTime ValueAsDate
        {
            get
            {
                if (DateTime.TryParse(value, out var returnValue))
                {
                    return returnValue.Date;
                }
                // Reading has a side effect: a blank value is overwritten with today's date. An
                // unparseable non-blank value is left as is, and both cases return the current
                // date and time, not midnight.
                if (string.IsNullOrWhiteSpace(value)) value = DateTime.Now.Date.ToString("yyyy-MM-dd");
                return DateTime.Now;
            }
            set { this.value = value.Date.ToString("yyyy-MM-dd"); }
        }

        [JsonIgnore]
        [XmlIgnore]
        public DateTime? ValueAsNullableDate
        {
            get
            {
                if (DateTime.TryParse(value, out var returnValue))
                {
                    return returnValue.Date;
                }

                // An empty or whitespace-only value is cleared to null and reads as null; only an
                // unparseable non-blank value yields the current time.
                if (value != null && string.IsNullOrWhiteSpace(value))
                    value = null;

                return value != null ? DateTime.Now : (DateTime?)null;
            }

            set
            {
                this.value = value?.Date.ToString("yyyy-MM-dd");
            }
        }

        public string valuechecktype { get; set; }
    }
}
