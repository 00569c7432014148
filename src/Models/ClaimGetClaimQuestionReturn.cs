/*
 * Holds a claim question form and finds questions in it by name. Locate goes through the question
 * groups in order. For each group, a private overload checks one level of questions and then
 * searches the next level, which it builds from every sub-question under every answer option of
 * that level. The search therefore returns the shallowest match first. FixRelations sets Parent
 * links through every group.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace CyneLix.RestModels.Models
{
    public class ClaimGetClaimQuestionReturn
    {
        public string DisclaimerText { get; set; }
        public bool EnableActivation { get; set; }

        [JsonPropertyName("results")]
        public List<QuestionGroup> QuestionGroups { get; set; }

        public void FixRelations()
        {
            this.QuestionGroups.ForEach(q => q.FixRelations());
        }

        /// <summary>
        /// Stops when a level is null or empty, which ends the recursion once there are no deeper
        /// sub-questions. For example, a name found only two answer-option levels down is reached
        /// on the third call.
        /// </summary>
        private InsuranceClaimQuestion Locate(IEnumerable<InsuranceClaimQuestion> questions, string questionName)
        {
            if (questions == null || !questions.Any())
            {
                return null;
            }

            var res = questions.FirstOrDefault(i => i.name == questionName);

            if (res != null)
            {
                return res;
            }

            return Locate(questions.SelectMany(i => i.values.SelectMany(j => j.group.SelectMany(k => k.Questions))), questionName);
        }

        /// <summary>
        /// Returns the first match by group order, or null when no group contains the name.
        /// </summary>
        public InsuranceClaimQuestion Locate(string questionName)
        {
            foreach (var questionGroup in this.QuestionGroups)
            {
                var q = this.Locate(questionGroup.Questions, questionName);

                if (q != null)
                {
                    return q;
                }
            }

            return null;
        }
    }
}
