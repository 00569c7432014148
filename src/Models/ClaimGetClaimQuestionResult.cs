/*
 * Holds one claim question row: its numbers, display and help text, type and validation settings,
 * current and correct values, and range limits. minvalue and maxvalue are strings while maxchar is
 * an int, so a range check must parse them first.
 */
namespace CyneLix.RestModels.Models
{
    public class ClaimGetClaimQuestionResult
    {
        public int questionno { get; set; }
        public int fieldno { get; set; }
        public int fieldnoparent { get; set; }
        public int coverno { get; set; }
        public string fieldtype { get; set; }
        public string fieldtypename { get; set; }
        public string fielddescription { get; set; }
        public string text { get; set; }
        public string helptext { get; set; }
        public string condition { get; set; }
        public string datatype { get; set; }
        public string rule { get; set; }
        public bool hidden { get; set; }
        /// <summary>
        /// "readonly" is a C# keyword, so the property has a leading underscore; under default
        /// System.Text.Json naming it maps to a "_readonly" JSON member.
        /// </summary>
        public bool _readonly { get; set; }
        public string validation { get; set; }
        public string systemfieldname { get; set; }
        public string value { get; set; }
        public string correctvalue { get; set; }
        public string valuechecktype { get; set; }
        public string errortype { get; set; }
        public string minvalue { get; set; }
        public string maxvalue { get; set; }
        public int maxchar { get; set; }
        public string rangetype { get; set; }
        public int sortorder { get; set; }
        public string level { get; set; }
    }
}
