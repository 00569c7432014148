using System.Collections.Generic;

namespace CyneLix.RestModels.Models
{
    /// <summary>
    /// One answer option of a quote question, with the follow-up questions it opens.
    /// </summary>
    public class QuoteQuestionOptions
    {
        public string value { get; set; }
        public List<QuoteQuestion> questions { get; set; } = new List<QuoteQuestion>();
    }
}
