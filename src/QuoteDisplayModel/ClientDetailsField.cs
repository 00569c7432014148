/*
 * Validates and clears the client's contact details and checks the bank chosen for the payment
 * method. Client, policy and product are read from policyResponse, with fresh empty objects used
 * when it is null. IsValid combines messages from the injected quote validator, the local
 * ClientValidator and the bank check, and ignores accountno errors from both validators.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.Json.Serialization;
using FluentValidation;
using CyneLix.RestModels.Models;
using CyneLix.RestModels.Validation;

namespace CyneLix.RestModels.QuoteDisplayModel
{
    [DisplayName("Kunddetaljer & betalsätt")]
    public class ClientDetailsField : BaseField
    {
        [JsonIgnore]
        protected ClientValidator _clientValidator;

        /// <summary>
        /// Created lazily with new ClientValidator(false) on first use, unless
        /// SetCustomClientValidator has supplied one earlier.
        /// </summary>
        [JsonIgnore]
        protected ClientValidator clientValidator => _clientValidator ?? (_clientValidator = new ClientValidator(false));

        /// <summary>
        /// With no policyResponse, each read returns a new empty object, so writes through it, as
        /// in ClearValue, are not kept.
        /// </summary>
        [JsonIgnore]
        public ClientResponse CurrentClient => policyResponse?.client ?? new ClientResponse();
        [JsonIgnore]
        public Policy CurrentPolicy => policyResponse?.policy ?? new Policy();
        [JsonIgnore]
        public Product PolProduct => policyResponse?.product ?? new Product();

        /// <summary>
        /// First throws if no payment info matches the policy's payment method; otherwise the
        /// result is the bank whose bankpartnerno matches, or null.
        /// </summary>
        [JsonIgnore]
        public Bank CurrentBank => PolProduct.paymentinfo.First(i => i.paymentmethodno == CurrentPolicy.paymentmethod).banklist
            .Where(b => b.bankpartnerno == CurrentPolicy.bankpartnerno).FirstOrDefault();

        [JsonIgnore]
        public Paymentinfo CurrentPaymentMethod => PolProduct.paymentinfo.Where(p => p.paymentmethodno == CurrentPolicy.paymentmethod).FirstOrDefault(); 

        [JsonIgnore]
        public override bool IsEssential => true;

        [JsonIgnore]
        public IQuoteValidation validator { get; set; }

        public void SetCustomClientValidator(ClientValidator custom)
        {
            _clientValidator = custom;
        }

        [JsonIgnore]
        public override bool IsValid
        {
            get
            {
                System.Console.WriteLine("IsValid for ClientDetails called.");

                CustomValidationMessages.Clear();
                // Rebuilds the list from the injected validator's messages, dropping entries with
                // no field name or for accountno; the bank message is added afterwards.
                CustomValidationMessages = validator?.Messages?.Where(i => i.FieldName != null && !i.FieldName.Equals("accountno"))?.Select(i => i.Message)?.ToList() ?? new List<string>();
                if (!ValidBank)
                    CustomValidationMessages.Add("Du måste välja vilken bank du vill betala din e-faktura med");
                // Without a client, only the messages are gathered, and the field counts as valid
                // even if the bank check failed.
                if (policyResponse?.client == null)
                    return true;
                return !clientValidator.Validate(policyResponse.client).Errors.Where(i => !i.PropertyName.Equals("accountno")).Any()
                && ValidBank;
            }
        }
        [JsonIgnore]
        public List<ValidationMessage> Messages => clientValidator.Validate(CurrentClient).Errors.Where(i => !i.PropertyName.Equals("accountno")).Select(i => new ValidationMessage() { FieldName = i.PropertyName, Message = i.ErrorMessage }).ToList();

        /// <summary>
        /// Requires a matching payment method; for an e-invoice method, a bank with a positive
        /// partner number must also be selected, so bankpartnerno 0 fails.
        /// </summary>
        [JsonIgnore]
        public bool ValidBank => CurrentPaymentMethod != null && (!CurrentPaymentMethod.iseinvoice || (CurrentBank != null && CurrentBank.bankpartnerno > 0));

        [JsonIgnore]
        public override bool HasValue => !string.IsNullOrWhiteSpace(CurrentClient.mobilephonenumber) || !string.IsNullOrWhiteSpace(CurrentClient.email) || !string.IsNullOrWhiteSpace(CurrentClient.contactperson);

        public override void ClearValue()
        {
            CurrentClient.mobilephonenumber = "";
            CurrentClient.email = "";
            CurrentClient.contactperson = "";
        }
    }
}
