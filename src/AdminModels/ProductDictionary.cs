/*
 * Describes one product dictionary field, with its input rule, validation and value range, plus
 * the lookup values offered for it. lookupvalues starts as an empty list, so entries can be added
 * or enumerated without a null check.
 */
using System.Collections.Generic;

namespace CyneLix.RestModels.AdminModels
{
    public class DictionaryEntry
    {
        public string fieldname { get; set; }
        public string description { get; set; }
        public int noofdecimals { get; set; }
        public string inputrule { get; set; }
        public string validation { get; set; }
        /// <summary>
        /// minvalue and maxvalue are strings, so any numeric comparison needs parsing first.
        /// </summary>
        public string minvalue { get; set; }
        public string maxvalue { get; set; }
        public string lookupfunction { get; set; }
        public string lookupcode { get; set; }
        public List<Lookupvalue> lookupvalues { get; set; } = new List<Lookupvalue>();
    }

    public class Lookupvalue
    {
        public string value { get; set; }
        public string description { get; set; }
        public string contentdescription { get; set; }
    }
}
