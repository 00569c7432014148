/*
 * Holds an FAQ block for display: a source Url and an FAQ made of questions whose answers carry
 * plain text and a list of HTML-tagged rich text pieces. The nested types carry data only and
 * contain no logic.
 */
using System.Collections.Generic;
using System.ComponentModel;
using CyneLix.RestModels.Models;

namespace CyneLix.RestModels.QuoteDisplayModel
{
    [DisplayName("FAQ Lista")]
    public class FAQListField : BaseField
    {
        public FAQListField()
        {
            
        }

        public string Url { get; set; }
        public FAQ Faq { get; set; }

        public class FAQ
        {
            public string Id { get; set; }
            public string Rubrik { get; set; }
            public IList<Question> Questions { get; set; } = new List<Question>();
        }

        public class Question
        {
            public string Name { get; set; }
            public Answer Answer { get; set; }
            /// <summary>
            /// Refers back to the owning FAQ, so the two types reference each other.
            /// </summary>
            public FAQ Faq { get; set; }
        }

        public class Answer
        {
            public string Text { get; set; }
            public IList<RichText> RichTexts { get; set; } = new List<RichText>();
        }

        public class RichText
        {
            public string HtmlTag { get; set; }
            public string Content { get; set; }
        }
    }
}
