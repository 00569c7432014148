/*
 * QuoteQuestion adds an industry code, numbers and lookup options to QuestionBase. It also builds
 * computed views over the inherited string value, none of which are written to XML or JSON. The
 * date getters write to value when it is blank, so reading them can change the question.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace CyneLix.RestModels.Models
{
    public class QuoteQuestion : QuestionBase
    {
        public string industrycode { get; set; }
        public int policyquestionno { get; set; }
        public int fieldno { get; set; }
        public List<QuoteQuestionOptions> lookupvalues { get; set; } = new List<QuoteQuestionOptions>();

        [XmlIgnore]
        [System.Text.Json.Serialization.JsonIgnore]
        public string HTMLDataType
        {
            get
            {
                // "C" gives "text", "I" gives "number" and "D" gives "date". Any other code,
                // including null, also gives "text".
                switch (datatype)
                {
                    case "C":
                        return "text";
                    case "I":
                        return "number";
                    case "D":
                        return "date";
                    default:
                        return "text";
                }
            }
        }

        [XmlIgnore]
        [System.Text.Json.Serialization.JsonIgnore]
        public bool HasFollowUpQuestions
        {
            // True only when an option's value equals the current value and that option has at
            // least one question. No match, or null lookupvalues, gives false.
            get { return lookupvalues?.Where(i => i.value == value)?.FirstOrDefault()?.questions.Any() ?? false; }
        }

        [XmlIgnore]
        [System.Text.Json.Serialization.JsonIgnore]
        public IList<QuoteQuestion> FollowUpQuestions
        {
            // Returns the first matching option's questions. Without a match it returns a new
            // empty list that is not stored, so anything added to it is lost.
            get { return lookupvalues?.Where(i => i.value == value)?.FirstOrDefault()?.questions ?? new List<QuoteQuestion>(); }
        }

        [XmlIgnore]
        [System.Text.Json.Serialization.JsonIgnore]
        public bool IsMandatory
        {
            // The comparison ignores case, so "M" and "m" both count as mandatory; null does not.
            get { return string.Equals(rule, "M", StringComparison.InvariantCultureIgnoreCase); }
        }

        [XmlIgnore]
        [System.Text.Json.Serialization.JsonIgnore]
        public bool IsValid
        {
            get
            {
                // A mandatory question with a blank value is valid only when type is
                // "distribution" and the option values sum to 100. Any other question is valid.
                if (IsMandatory)
                {
                    if (string.IsNullOrWhiteSpace(value))
                    {
                        return type == "distribution" && ValidateTurnoverSum();
                    }
                }
                return true;
            }
        }

        [XmlIgnore]
        [System.Text.Json.Serialization.JsonIgnore]
        public bool ValueAsBool
        {
            // Only "J" reads as true; "j", null and anything else read as false.
            get { return value == "J"; }
            set { this.value = value ? "J" : "N"; }
        }

        [XmlIgnore]
        [System.Text.Json.Serialization.JsonIgnore]
        public DateTime ValueAsDate
        {
            get 
            {
                if(DateTime.TryParse(value, out var parsedDate))
                {
                    return parsedDate.Date;
                }
                else
                {
                    // A blank value is replaced with today's date as "yyyy-MM-dd", while an
                    // unparsable non-blank value is kept. In both cases DateTime.Now is returned.
                    if(string.IsNullOrWhiteSpace(value))
                    {
                        value = DateTime.Now.Date.ToString("yyyy-MM-dd");
                    }
                    return DateTime.Now; 
                }
            }
            set { this.value = value.Date.ToString("yyyy-MM-dd"); }
        }

        [XmlIgnore]
        [System.Text.Json.Serialization.JsonIgnore]
        public DateTime? ValueAsNullableDate
        {
            get
            {
                if (DateTime.TryParse(value, out var parsedDate))
                {
                    return parsedDate.Date;
                }
                else
                {
                    // A blank non-null value becomes null and the getter returns null. An
                    // unparsable non-blank value is kept and DateTime.Now is returned.
                    if (value is not null && string.IsNullOrWhiteSpace(value))
                    {
                        value = null;
                    }
                    return value is null ? null : DateTime.Now;
                }
            }
            set { this.value = value?.Date.ToString("yyyy-MM-dd"); }
        }

        private bool ValidateTurnoverSum()
        {
            // int.Parse throws on a null or non-numeric value. Options "60" and "40" pass; "60"
            // and "30" fail.
            return lookupvalues.Sum(l => int.Parse(l.value)) == 100;
        }
    }
}
