/*
 * Models a claim question tree. A QuestionGroup holds questions, each question holds answer
 * options, and each answer option holds further groups of sub-questions, nested to any depth.
 * Calling FixRelations on a group sets Parent on its questions, and each Parent setter then calls
 * FixRelations on the groups under that question's options, so one call at the top links the whole
 * tree downward. Each question keeps its answer as a string, and the typed views read and write it
 * as J/N flags or as yyyy-MM-dd dates.
 */
namespace CyneLix.RestModels.Models
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.Json.Serialization;
    using System.Xml.Serialization;

    public class QuestionGroups
    {
        [JsonPropertyName("group")]
        public List<QuestionGroup> Groups { get; set; } = new List<QuestionGroup>();

        /// <summary>
        /// Links each top-level group, and through the Parent setter every nested group below it.
        /// </summary>
        public void FixRelations()
        {
            this.Groups.ForEach(q => q.FixRelations());
        }
    }

    public class QuestionGroup
    {
        public string type { get; set; }
        public string text { get; set; }
        public bool hidden { get; set; }

        public void FixRelations()
        {
            // Setting Parent is what continues the recursion into the answer options of each
            // question.
            this.Questions.ForEach(q => q.Parent = this);
        }

        [JsonPropertyName("questions")]
        public List<InsuranceClaimQuestion> Questions { get; set; } = new List<InsuranceClaimQuestion>();
    }

    public class InsuranceClaimQuestion
    {
        /// <summary>
        /// Backing field for Parent, so that the setter can detect a reassignment of the same
        /// group.
        /// </summary>
        private QuestionGroup _parent;

        /// <summary>
        /// The fieldname of the answered question in the response
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// The LormeNo™ type (TEXT/CHOICE/DATE/UNDERLINE)
        /// </summary>
        public string type { get; set; }

        [JsonPropertyName("hidden")]
        public bool Hidden { get; set; }
        [JsonPropertyName("readonly")]
        public bool ReadOnly { get; set; }

        /// <summary>
        /// Data type specified by LormeNo. T.ex. D=Date, I=Number, C=String
        /// </summary>
        public string datatype { get; set; }


        /// <summary>
        /// Maximum characters for specified text field
        /// </summary>
        public int maxchar { get; set; }

        /// <summary>
        /// The submitted value
        /// </summary>
        public string value { get; set; }

        /// <summary>
        /// "M" means mandatory
        /// </summary>
        public string rule { get; set; }

        public string validation { get; set; }

        public string correctvalue { get; set; }

        public string valuechecktype { get; set; }

        public string errortype { get; set; }

        /// <summary>
        /// Maximum value of the incoming value
        /// </summary>
        public string maxvalue { get; set; }
        /// <summary>
        /// Minimum value of the incoming value
        /// </summary>
        public string minvalue { get; set; }

        public string text { get; set; }
        public string description { get; set; }
        public string placeholdertext { get; set; }
        public string helptext { get; set; }

        /// <summary>
        /// The HTML input type used (number, text, date)
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public string HTMLDataType
        {
            get
            {
                // Matching is exact and case-sensitive. "I" gives number, "D" gives date, and "C",
                // null or any other code such as "i" gives text.
                switch (datatype)
                {
                    default:
                        return "text";
                    case "C":
                        return "text";
                    case "I":
                        return "number";
                    case "D":
                        return "date";
                }
            }
        }

        [XmlIgnore, JsonIgnore]
        public bool IsMandatory
        {
            get
            {
                // Case-insensitive, so "m" also counts as mandatory. A null rule gives false.
                return string.Equals(rule, "M", StringComparison.InvariantCultureIgnoreCase);
            }
        }

        [XmlIgnore, JsonIgnore]
        public QuestionGroup Parent
        {
            get
            {
                return _parent;
            }
            set
            {
                // Reassigning the same group does nothing, so links made by repeated FixRelations
                // calls are not re-walked. Subgroups added after linking stay unlinked until the
                // parent actually changes.
                if (!ReferenceEquals(_parent,value))
                {
                    _parent = value;
                    // Each answer option's subquestion groups set Parent on their own questions,
                    // which carries the links one level deeper on each step.
                    values.SelectMany(i => i.group).ToList().ForEach(i => i.FixRelations());
                }
            }
        }

        [XmlIgnore, JsonIgnore]
        public string UserMessage { get; set; }

        [XmlIgnore, JsonIgnore]
        public bool ValueAsBool
        {
            get
            {
                // Only an exact "J" reads as true, so "j", "N" and null all read as false. The
                // setter always writes "J" or "N".
                return this.value == "J";
            }
            set
            {
                this.value = value ? "J" : "N";
            }
        }

        [XmlIgnore, JsonIgnore]
        public DateTime ValueAsDate
        {
            get
            {
                // Parsing uses the current culture, and the time of day is dropped from a
                // successful parse.
                if (DateTime.TryParse(this.value, out DateTime res))
                {
                    return res.Date;
                }
                // A blank value is replaced with today's date in yyyy-MM-dd form as a side effect
                // of reading. A non-blank value that cannot be parsed, such as "abc", is left
                // unchanged.
                if (string.IsNullOrWhiteSpace(this.value))
                {
                    this.value = DateTime.Now.Date.ToString("yyyy-MM-dd");
                }
                // This fallback returns DateTime.Now with its time of day, not only the date.
                return DateTime.Now;
            }
            set
            {
                // Stores only the date part, so 2020-05-01 14:30 is stored as "2020-05-01".
                this.value = value.Date.ToString("yyyy-MM-dd");
            }
        }

        [XmlIgnore, JsonIgnore]
        public DateTime? ValueAsNullableDate
        {
            get
            {
                if (DateTime.TryParse(this.value, out DateTime res))
                {
                    return res.Date;
                }
                else
                {
                    // A whitespace-only value is set to null, so reading the property afterwards
                    // gives null.
                    if (this.value != null && string.IsNullOrWhiteSpace(this.value))
                    {
                        this.value = null;
                    }
                    // Non-blank text that cannot be parsed gives the current date and time, while
                    // a null value gives null.
                    if (this.value != null)
                    {
                        return DateTime.Now;
                    }
                }
                return default(DateTime?);
            }
            set
            {
                // Assigning null clears value to null.
                this.value = value?.Date.ToString("yyyy-MM-dd");
            }
        }

        [JsonPropertyName("answeroptions")]
        public List<InsuranceClaimQuestionSelectableValue> values { get; set; } = new List<InsuranceClaimQuestionSelectableValue>();
    }

    public class InsuranceClaimQuestionSelectableValue
    {
        public string value { get; set; }
        public string text { get; set; }
        [JsonIgnore]
        public List<InsuranceClaimQuestion> questions
        {
            get
            {
                // A new list is built on each read, so adding to it does not change group.
                return this.group.SelectMany(i => i.Questions).ToList();
            }
        }

        [JsonPropertyName("subquestions")]
        public List<QuestionGroup> group { get; set; } = new List<QuestionGroup>();

    }

    public class ClaimTypes
    {
        public List<ClaimType> claimtype { get; set; }

    }

    public class ClaimType
    {
        public string typedescription { get; set; }
        /// <summary>
        /// A byte property, so claim type numbers must fit in the range 0 to 255.
        /// </summary>
        public byte claimtypeno { get; set; }

    }

    public class ClaimProductType
    {
        public string Name { get; set; }
        /// <summary>
        /// Uses the lowest sort order of the products. With no products, or a null list, it is 0.
        /// </summary>
        public int SortOrder => this.ClaimProducts?.Min(i => (int?)i.SortOrder) ?? 0;
        public List<ClaimProduct> ClaimProducts { get; set; }

        public ClaimProductType(string name, List<ClaimProduct> claimproducts)
        {
            Name = name;
            ClaimProducts = claimproducts;
        }
    }

    public class ClaimProduct
    {
        public string Name { get; set; }
        public string Id { get; set; }
        public string ProductUrlName { get; set; }
        /// <summary>
        /// The setter is internal, so code outside this assembly can set SortOrder only through the
        /// constructor.
        /// </summary>
        public int SortOrder { get; internal set; }

        public ClaimProduct(string name, string id, string urlName, int sortOrder)
        {
            Name = name;
            Id = id;
            ProductUrlName = urlName;
            SortOrder = sortOrder;
        }

    }

    public class Countries
    {
        [JsonPropertyName("country")]
        public Country[]  Country { get; set; }
    }

    public class Country{
        public string countryname {get;set;}
        public int sortorder {get;set;}
        public string country { get; set; }
    }

    public class Areacode
    {
        public string city { get; set; }
        public string areacodetype { get; set; }
    }
}
