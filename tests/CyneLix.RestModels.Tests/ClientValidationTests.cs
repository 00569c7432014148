/*
 * Exercises ClientValidator on ClientResponse and the ClientDetailsField built on it. Contact
 * rules always apply, organisation mode adds a contact person, and account rules switch on
 * PaymentType. Errors flattens the result to "property: message" strings in the order the
 * validator reports them, so each assertion also fixes the message order.
 */
using System.Linq;
using CyneLix.RestModels.Models;
using CyneLix.RestModels.Validation;

namespace CyneLix.RestModels.Tests
{
    public class ClientValidationTests
    {
        /// <summary>
        /// Builds a client whose contact details pass, so each test varies only the payment type,
        /// account and clearing number.
        /// </summary>
        static ClientResponse Client(PaymentType type, string account, string clearing = null) => new ClientResponse
        {
            email = "anna@example.se", mobilephonenumber = "0701234567", PaymentType = type, accountno = account, clearingno = clearing
        };

        static string[] Errors(ClientResponse client, bool organisation = false) =>
            new ClientValidator(organisation).Validate(client).Errors.Select(i => i.PropertyName + ": " + i.ErrorMessage).ToArray();

        [Fact]
        public void ValidClientPassesForEachPaymentType()
        {
            Assert.Empty(Errors(Client(PaymentType.Bankkonto, "1234560", "5000")));
            Assert.Empty(Errors(Client(PaymentType.BankGiro, "5402-9681")));
            Assert.Empty(Errors(Client(PaymentType.Postgiro, "2865434")));
            // With PaymentType.Undefined no account rule runs, so any account text passes.
            Assert.Empty(Errors(Client(PaymentType.Undefined, "anything")));
        }

        [Fact]
        public void ContactDetailsAreRequired()
        {
            var client = new ClientResponse { email = "", mobilephonenumber = "070", PaymentType = PaymentType.Undefined };
            // An empty email fails both the required rule and the format rule. A short phone
            // number fails only the format rule.
            Assert.Equal(new[] { "email: Fyll i din mejladress", "email: Det krävs en giltig e-postadress.", "mobilephonenumber: Det krävs ett giltig mobilnummer." },
                Errors(client));
            client.mobilephonenumber = null;
            client.email = "anna@example";
            // A null phone number gives only the required message, not the format one.
            Assert.Equal(new[] { "email: Det krävs en giltig e-postadress.", "mobilephonenumber: Fyll i ditt mobilnummer" }, Errors(client));
        }

        [Fact]
        public void OrganisationRulesRequireAContactPerson()
        {
            var client = Client(PaymentType.BankGiro, "5402-9681");
            Assert.Empty(Errors(client));
            Assert.Equal(new[] { "contactperson: Fyll i kontaktperson" }, Errors(client, organisation: true));
        }

        [Fact]
        public void AccountRulesFollowThePaymentType()
        {
            Assert.Equal(new[] { "accountno: Felaktig kontrollsiffra i bankgironumret." }, Errors(Client(PaymentType.BankGiro, "5402-9682")));
            Assert.Equal(new[] { "clearingno: Clearingnummer skall enbart anges för bankkonto." }, Errors(Client(PaymentType.Postgiro, "2865434", "5000")));
            // A bad clearing number is reported on clearingno and also makes the account check
            // fail, which gives two messages.
            Assert.Equal(new[] { "clearingno: Clearingnummer måste vara 4 siffror.", "accountno: Validering saknas." },
                Errors(Client(PaymentType.Bankkonto, "1234560", "500")));
            Assert.Equal(new[] { "clearingno: Clearingnummer får enbart innehålla siffror.", "accountno: Ogiltigt clearingnummer." },
                Errors(Client(PaymentType.Bankkonto, "1234560", "50a0")));
            Assert.Equal(new[] { "accountno: Kontonummer får enbart innehålla siffror." }, Errors(Client(PaymentType.Bankkonto, "123-456", "5000")));
            Assert.Equal(new[] { "clearingno: Clearingnummer måste anges för bankkonto", "accountno: Ogiltigt clearingnummer." },
                Errors(Client(PaymentType.Bankkonto, "1234560")));
        }

        [Fact]
        public void MissingAccountNumberIsReportedNotThrown()
        {
            // A null account number ends in a length message rather than an exception, for each
            // payment type.
            Assert.Equal(new[] { "accountno: Felaktigt bankgironummer, längden måste vara 7 eller 8 siffror" }, Errors(Client(PaymentType.BankGiro, null)));
            Assert.Equal(new[] { "accountno: Felaktigt postgironummer, längden måste vara mellan 3 och 10 siffror" }, Errors(Client(PaymentType.Postgiro, null)));
            Assert.Equal(new[] { "accountno: Kontonumret skall vara 8 eller 9 siffror." }, Errors(Client(PaymentType.Bankkonto, null, "6000")));
        }

        [Fact]
        public void ClientDetailsFieldLeavesAccountErrorsOut()
        {
            var response = TestData.Response();
            var field = new QuoteDisplayModel.ClientDetailsField();
            // Binds the field to a form holding the response. The field then reads the response on
            // every check, so the edits below take effect without binding again.
            TestData.Form(response, field);
            response.client.accountno = null;
            // Account errors are left out of this field, so a null account number still leaves it
            // valid.
            Assert.True(field.IsValid);
            Assert.Empty(field.Messages);

            response.client.email = "";
            Assert.False(field.IsValid);
            Assert.Equal(new[] { "email" }, field.Messages.Select(i => i.FieldName).Distinct());
            // Payment method 3 adds a rule that a bank partner must be chosen, and bankpartnerno
            // 55 then meets it.
            response.policy.paymentmethod = 3;
            Assert.False(field.IsValid);
            Assert.Contains("Du måste välja vilken bank du vill betala din e-faktura med", field.CustomValidationMessages);
            response.policy.bankpartnerno = 55;
            response.client.email = "info@bygg.se";
            Assert.True(field.IsValid);
            // After ClearValue, both the email and the mobile number are reported as missing.
            field.ClearValue();
            Assert.Equal(new[] { "email", "mobilephonenumber" }, field.Messages.Select(i => i.FieldName).Distinct());
        }
    }
}
