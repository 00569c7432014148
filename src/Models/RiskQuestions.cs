/*
 * Defines the shared shape of quote questions and the options of a health declaration, where an
 * option can carry follow-up questions of its own.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CyneLix.RestModels.Models
{
    /// <summary>
    /// OffertFrågor.
    /// </summary>
    public abstract class QuestionBase
    {
        /// <summary>
        /// QuestionBase is abstract, so only derived question types are created; every field, the
        /// bounds and the answer included, is a string except maxchar.
        /// </summary>
        public string name { get; set; }
        public string type { get; set; }
        public string text { get; set; }
        public string description { get; set; }
        public string placeholdertext { get; set; }
        /// <summary>
        /// datatype - eg boolean, string, number.
        /// </summary>
        public string datatype { get; set; }
        public int maxchar { get; set; }
        public string value { get; set; }
        public string minvalue { get; set; }
        public string maxvalue { get; set; }
        public string correctvalue { get; set; }
        public string errortype { get; set; }
        public string validation { get; set; }
        public string rule { get; set; }
        public string helptext { get; set; }
    }

    public class HealthDeclarationOptions
    {
        public string value { get; set; }
        public string text { get; set; }
        public string helptext { get; set; }
        /// <summary>
        /// Starts empty, so an option with no follow-up questions yields an empty list, and filled
        /// lists form a nested question tree.
        /// </summary>
        public List<HealthDeclarationQuestion> subquestions { get; set; } = new List<HealthDeclarationQuestion>();
    }
}
