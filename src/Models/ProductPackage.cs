/*
 * Defines product package parts: campaigns, the insurance company behind a product, a generic base
 * for website input fields, and lookup values. BaseWSField<T> holds field metadata, the entered
 * value and lookup entries of type T, and maps the free-text datatype to WSDatatype.
 */
using System.Collections.Generic;

namespace CyneLix.RestModels.Models
{
    public class Campaign
    {
        public int campaignno { get; set; }
        public string campaignname { get; set; }
        public string description { get; set; }
        public string code { get; set; }
        public bool generic { get; set; }
    }

    /// <summary>
    /// Represents the insurance company behind the insurance.
    /// </summary>
    public class InsuranceCompany
    {
        public int companyunitno { get; set; }
        public string name { get; set; }
    }

    /// <summary>
    /// T is the element type of lookupvalues; nothing else in the class constrains it.
    /// </summary>
    public class BaseWSField<T>
    {
        //Information that is common for all input fields used in a website.
        public string fieldname { get; set; }
        public int sortorder { get; set; }
        public string description { get; set; }
        public string helptext { get; set; }
        public string errordescription { get; set; }
        public string datatype { get; set; }
        /// <summary>
        /// noofdecimals and inputrule are stored metadata only; Data_type is the sole derived
        /// member.
        /// </summary>
        public int noofdecimals { get; set; }
        public string inputrule { get; set; }
        public string validation { get; set; }
        /// <summary>
        /// Bounds are kept as strings, and nothing here parses or checks them.
        /// </summary>
        public string minvalue { get; set; }
        public string maxvalue { get; set; }
        public string lookupfunction { get; set; }
        public string lookupcode { get; set; }
        public bool hidden { get; set; }

        public WSDatatype Data_type
        {
            get
            {
                // Matching ignores case and folds synonyms: "Boolean" gives Logical, "number"
                // gives Integer, "datetime" gives Character, and any unlisted text gives None;
                // datatype must not be null, because ToLower is called on it directly.
                return datatype.ToLower() switch
                {
                    "logical" => WSDatatype.Logical,
                    "character" => WSDatatype.Character,
                    "integer" => WSDatatype.Integer,
                    "decimal" => WSDatatype.Decimal,
                    "boolean" => WSDatatype.Logical,
                    "string" => WSDatatype.Character,
                    "number" => WSDatatype.Integer,
                    "date" => WSDatatype.Date,
                    "datetime" => WSDatatype.Character,
                    _ => WSDatatype.None,
                };
            }
        }

        /// <summary>
        /// The value for the base ws input field.
        /// </summary>
        public string value { get; set; } = "";

        /// <summary>
        /// Lookupvalues for values.
        /// </summary>
        public List<T> lookupvalues { get; set; } = new List<T>();
    }

    /// <summary>
    /// Represents a lookup value.
    /// </summary>
    public class Lookupvalue
    {
        public string value { get; set; }
        public string description { get; set; }
        public string contentdescription { get; set; }
        public string errordescription { get; set; }
    }
}
