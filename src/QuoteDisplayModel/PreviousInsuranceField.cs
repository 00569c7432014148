/*
 * Validates the previous-insurance details on each IsValid read. It clears its messages first,
 * then adds ValidationMessage when a mandatory field has neither the no-previous-company choice
 * nor both a company and a contract number.
 */
using System.Text.Json.Serialization;

namespace CyneLix.RestModels.QuoteDisplayModel
{
    [System.ComponentModel.DisplayName("Tidigare försäkrad")]
    public class PreviousInsuranceField : BaseField
    {
        [JsonIgnore]
        public override bool IsValid { get { return ValidatePreviousInsurance(); } }

        [JsonIgnore]
        public bool NoPreviousCompany { get; set; }

        private bool ValidatePreviousInsurance()
        {
            CustomValidationMessages.Clear();
            if (!IsMandatory || NoPreviousCompany)
            {
                return true;
            }

            // Requires policyResponse and its policy to be set. Passes when companyunitno is
            // positive and oldcontractno is non-blank.
            if (policyResponse.policy.companyunitno > 0  && !string.IsNullOrWhiteSpace(policyResponse.policy.oldcontractno))
            {
                return true;
            }

            CustomValidationMessages.Add(ValidationMessage);

            return false;
        }

        public bool IsMandatory { get; set; } = true;
        public string ValidationMessage { get; set; } = "Ange tidigare försäkringsstatus";
    }
}
