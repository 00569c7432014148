/*
 * Holds one business industry code with text fields for what is included, excluded, examples,
 * exceptions, keywords and a rule, plus integer minturnover and maxturnover values and a
 * sortorder.
 */
namespace CyneLix.RestModels.Models
{
    public class BusinessIndustryCode
    {
        public string industrycode { get; set; }
        public string businessname { get; set; }
        public string businessincluded { get; set; }
        public string businessexcluded { get; set; }
        public string businessexample { get; set; }
        public string businessexception { get; set; }
        public string businesskeywords { get; set; }
        public string businessrule { get; set; }
        public int minturnover { get; set; }
        public int maxturnover { get; set; }
        public int sortorder { get; set; }
    }
}
