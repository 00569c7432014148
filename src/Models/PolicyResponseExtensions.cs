/*
 * Expands a template against a policy response, and returns the template unchanged when the
 * response is null.
 */
using System.Linq.Expressions;

namespace CyneLix.RestModels.Models
{
    public static class PolicyResponseExtensions
    {
        public static string ExpandTemplate(this string template, HandlePolicyResponse policyResponse)
        {
            return policyResponse == null ? template : policyResponse.ExpandTemplateString(template);
        }
    }
}
