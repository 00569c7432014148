/*
 * Packages a policy change request: an action word together with the policy, client, health
 * declarations and policy questions.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace CyneLix.RestModels.Models
{
    public class PolicyUpdate
    {
        public string action { get; set; }
        public Policy policy { get; set; }
        public ClientResponse client { get; set; }
        public List<HealthDeclaration> healthdeclaration { get; set; }
        public List<QuoteQuestion> policyquestion { get; set; }

        /// <summary>
        /// Copies the four shared references from a HandlePolicyResponse and leaves action null, so
        /// callers set it after the cast; the lists are shared by reference, not cloned.
        /// </summary>
        public static explicit operator PolicyUpdate(HandlePolicyResponse policy)
        {
            return new PolicyUpdate()
            {
                policy = policy.policy,
                client = policy.client,
                healthdeclaration = policy.healthdeclaration,
                policyquestion = policy.policyquestion
            };
        }
    }
}
