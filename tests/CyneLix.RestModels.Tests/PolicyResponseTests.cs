/*
 * Checks how a deserialized policy response, once bound to its product, exposes form fields, cover
 * groups, extras, premiums, instalments, turnover, inception date, template text and health
 * questions. Each test loads its own copy through TestData.Response, so a change made in one test
 * never reaches another. Several tests change one field on the bound policy object, such as
 * setting covergroup to 2, and then read the computed properties again. This shows those
 * properties follow the current field values and are not a snapshot taken when the response was
 * bound.
 */
using System;
using System.Linq;
using CyneLix.RestModels.Code;
using CyneLix.RestModels.Models;
using CyneLix.RestModels.QuoteDisplayModel;

namespace CyneLix.RestModels.Tests
{
    public class PolicyResponseTests
    {
        [Fact]
        public void PolicyValuesAreLinkedToTheProduct()
        {
            var response = TestData.Response();

            Assert.Equal("Omfattning", response.FieldByName("COVERGROUP").ProductField.description);
            Assert.Equal(8, response.FormFields().Count);
            Assert.Equal("2000", response.ProductFields.First(i => i.fieldname == "deduction").Value.value);
            // Binding links by reference: the policy's first data entry points at the very same
            // ProductField object as the product's first dictionary entry.
            Assert.Same(response.product.dictionary[0], response.policy.data[0].Field);
            Assert.Equal("area", response.Premisesses[0].Premise.data[0].Field.fieldname);
            Assert.Equal("Bas", response.CoverGroup.name);
            // The fixture offers cover groups 1 and 2. With group 1 chosen, term 4 is the only
            // extra on offer and Glas is already selected.
            Assert.Equal(new[] { 1, 2 }, response.SelectableCoverGroups.Select(i => i.covergroupno));
            Assert.Equal(new[] { 4 }, response.AvailableExtras.Select(i => i.termno));
            Assert.Equal(new[] { "Glas" }, response.SelectedExtras.Select(i => i.name));
            Assert.Equal(1000f, response.PremiumPriceForSelectedCover.annualpremiumgross);
            // The fixture gives 255 per payment with quarterly periodicity. Setting installment to
            // 0 makes the payment 0 as well.
            Assert.Equal(255m, response.InstallmentPayment);
            Assert.Equal("kvartal", response.InstallmentPeriodicityName);
            response.policy.installment = 0;
            Assert.Equal(0m, response.InstallmentPayment);
            Assert.Equal("Vår", response.SelectedCampaign.campaignname);
            Assert.Equal(new[] { "Rutor ska vara hela", "Besiktad bil" }, response.SpecialRequirements.Select(i => i.wordingtext));
            // With argument 1, only the second requirement is left of the two above.
            Assert.Equal(new[] { "Besiktad bil" }, response.SpecialRequirementsFiltered(1).Select(i => i.wordingtext));
            Assert.Equal("Stockholm", response.Premisesses.Single().Location.city);
            // The fixture's own first business cannot be removed. An unknown business with
            // businessno 2 can.
            Assert.False(response.CanRemoveBusiness(response.policy.businesses[0]));
            Assert.True(response.CanRemoveBusiness(new InsuredBusiness { businessno = 2 }));
            Assert.Equal(new[] { 1, 5 }, response.GetAllPolicyObjects().Select(i => i.objectno));

            // Changing only the covergroup field is enough, with no rebinding call. Extras switch
            // from term 4 to term 8, the selected Glas extra is dropped, and the premium moves
            // from 1000 to 1500.
            response.PolicyObject.GetField("covergroup").value = "2";
            Assert.Equal(new[] { 8 }, response.AvailableExtras.Select(i => i.termno));
            Assert.Empty(response.SelectedExtras);
            Assert.Equal(1500f, response.PremiumPriceForSelectedCover.annualpremiumgross);
        }

        [Fact]
        public void FormFieldsFallBackToTheObjectTypeAndMissingObjectGivesEmpty()
        {
            // Loaded unbound so the product can be changed before the field references are built.
            var response = TestData.Response(bind: false);
            response.product.objectgroups.Clear();
            // With no object groups left, form fields come from the object type's dictionary, so
            // the added regno becomes the only form field.
            response.product.objecttypes[0].dictionary.Add(new ProductField { fieldname = "regno", datatype = "character" });
            response.SetupOrRefreshFieldToFieldValueReferences();

            Assert.Equal("regno", response.FormFields().Single().PolicyField.name);
            // A null receiver returns null rather than throwing, so FormFields is called as an
            // extension method.
            Assert.Null(((HandlePolicyResponse)null).FormFields());
            // A policy with no object yields an empty list, not null.
            Assert.Empty(new HandlePolicyResponse { policy = new Policy() }.FormFields());
            // A second refresh must not add a duplicate: the object type still holds exactly one
            // policy object.
            response.SetupOrRefreshFieldToFieldValueReferences();
            Assert.Single(response.product.objecttypes[0].PolicyObjects);
        }

        [Fact]
        public void TurnoverIsCappedAtTheSingleBusinessMaximum()
        {
            var response = TestData.Response();
            var business = response.policy.businesses[0];
            // Reset to 0 first so the cap below is checked from a known start.
            response.TotalTurnover = 0;

            // With a single business, 800 is capped at 500 and written through to that business's
            // turnovernordic.
            response.TotalTurnover = 800;
            Assert.Equal(500, response.TotalTurnover);
            Assert.Equal(500f, business.turnovernordic);
            // Kronor are whole thousands: 300_999 becomes 300 and reads back as 300_000, so the
            // remainder is dropped.
            response.TotalTurnoverInKronor = 300_999;
            Assert.Equal(300, response.TotalTurnover);
            Assert.Equal(300_000, response.TotalTurnoverInKronor);
            Assert.Equal(300, response.BusinessesTurnover);

            // With a second business the cap no longer applies and 900 is kept (900_000 kronor).
            // The business sum stays 300 + 50 = 350, so the total is not spread over the
            // businesses.
            response.policy.businesses.Add(new InsuredBusiness { maxturnover = 100, turnovernordic = 50 });
            response.TotalTurnover = 900;
            Assert.Equal(900_000, response.TotalTurnoverInKronor);
            Assert.Equal(350, response.BusinessesTurnover);
            // A fresh load reports 300, independent of the edits made to this instance.
            Assert.Equal(300, TestData.Response().TotalTurnover);
            Assert.Equal(900, response.TotalTurnover);
        }

        [Fact]
        public void InceptionDateIsNeverInThePast()
        {
            var response = TestData.Response();
            // After loading, both the property and the underlying policy field read today.
            Assert.Equal(DateTime.Today, response.InceptionDate);
            Assert.Equal(DateTime.Today, response.policy.inceptiondate);
            // A date three days back is raised to today, while a date ten days ahead is kept.
            response.InceptionDate = DateTime.Today.AddDays(-3);
            Assert.Equal(DateTime.Today, response.InceptionDate);
            response.InceptionDate = DateTime.Today.AddDays(10);
            Assert.Equal(DateTime.Today.AddDays(10), response.InceptionDate);
        }

        [Fact]
        public void TemplatesExpandPlaceholders()
        {
            var response = TestData.Response();
            // The message text in the exception's ErrorList is what {{ errormessage }} expands to.
            response.LastException = new LormenoRestException("fel") { ErrorList = { new LormenoError { MessageText = "Kontrollera" } } };

            // Placeholders may hold inner spaces. The prefixes client., policy., product. and
            // field. read from those parts of the response, and today, recommendation and
            // covername are computed values.
            Assert.Equal($"{DateTime.Today.ToShortDateString()}|Kontrollera|Bygg AB|1000|Företagsbil|Tjänst|ABC123|Plus|Bas",
                response.ExpandTemplateString("{{today}}|{{ errormessage }}|{{client.ClientName}}|{{policy.contractno}}|{{product.name}}|{{field.usage}}|{{field.regno}}|{{recommendation}}|{{covername}}"));
            // The string extension does the same expansion. A null policy value gives N/A and an
            // unknown field gives a "missing" message.
            Assert.Equal("N/A Fältet x saknas.", "{{policy.oldcontractno}} {{field.x}}".ExpandTemplate(response));
            // An unknown placeholder is not left in place but replaced by a message that starts
            // with this text.
            Assert.StartsWith("Ingen matchning för mall nosuch, se lista", response.ExpandTemplateString("{{nosuch}}"));
            // With a null response the template text comes back untouched, a null template returns
            // null, and a placeholder split by a newline is not matched and stays literal.
            Assert.Equal("{{today}}", "{{today}}".ExpandTemplate(null));
            Assert.Null(response.ExpandTemplateString(null));
            Assert.Equal("{{today\n}}", response.ExpandTemplateString("{{today\n}}"));

            // A null recommendation expands to a fixed text instead of nothing.
            response.policy.recommendation = null;
            Assert.Equal("ingen rekommendation", response.ExpandTemplateString("{{recommendation}}"));
        }

        [Fact]
        public void TextFieldsShowOnlyWhatTheirTemplatesExpandTo()
        {
            var response = TestData.Response();
            var text = new TextField { Text = "{{policy.oldcontractno}}" };
            var empty = new TextField { Text = "{{client.homephonenumber}}" };
            var paragraph = new ParagraphField { TitleHeading = "{{product.name}}" };
            var blank = new ParagraphField { HideIfEmpty = false };
            // A phone number of one space counts as empty, so the text field that shows it is
            // hidden.
            response.client.homephonenumber = " ";
            TestData.Form(response, text, empty, paragraph, blank);

            Assert.True(text.IsVisible);
            Assert.False(empty.IsVisible);
            Assert.True(paragraph.IsVisible);
            // The paragraph is visible through its expanded title. The blank paragraph stays
            // visible only because HideIfEmpty is false.
            Assert.Equal("Företagsbil", paragraph.ExpandedTitle);
            Assert.True(blank.IsVisible);
        }

        [Fact]
        public void HealthDeclarationFollowsTheChosenCoverGroup()
        {
            var response = TestData.Response();
            var questions = response.HealthDeclaration;

            // Cover group 1 brings a two-question declaration.
            Assert.Equal(new[] { "smoker", "weight" }, questions.Select(i => i.name));
            Assert.False(response.WillBecomeApplication());
            // A weight answer alone does not turn the quote into an application. Setting smoker to
            // true, which is stored as "J", does.
            questions[1].value = "120";
            Assert.False(response.WillBecomeApplication());
            questions[0].ValueAsBool = true;
            Assert.Equal("J", questions[0].value);
            Assert.True(response.WillBecomeApplication());
            // A whitespace-only answer is not valid.
            questions[0].value = " ";
            Assert.False(questions[0].IsValid);

            // Cover group 2 has no declaration at all (null), so nothing can make it an
            // application.
            response.PolicyObject.GetField("covergroup").value = "2";
            Assert.Null(response.HealthDeclaration);
            Assert.False(response.WillBecomeApplication());
        }

        [Fact]
        public void HealthQuestionValuesAreTyped()
        {
            // Datatype D maps to an HTML date input, and the time part of the value is dropped
            // when it is parsed.
            var question = new HealthDeclarationQuestion { value = "2024-03-05 10:00", datatype = "D" };
            Assert.Equal(new DateTime(2024, 3, 5), question.ValueAsDate);
            Assert.Equal("date", question.HTMLDataType);
            question.ValueAsNullableDate = null;
            Assert.Null(question.ValueAsNullableDate);
            // A whitespace value reads back as null, both as a date and as the raw value.
            question.value = " ";
            Assert.Null(question.ValueAsNullableDate);
            Assert.Null(question.value);
            // Reading ValueAsDate on an empty value returns today and also writes today back into
            // value as yyyy-MM-dd, so this read changes state.
            question.value = "";
            Assert.Equal(DateTime.Today, question.ValueAsDate.Date);
            Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), question.value);
            // The setter stores only the date part.
            question.ValueAsDate = new DateTime(2025, 1, 2, 15, 0, 0);
            Assert.Equal("2025-01-02", question.value);
        }

        [Fact]
        public void AdditionalObjectResponseResolvesTheChosenObject()
        {
            var response = TestData.Response();
            // The length field is added to the second object group before the template is made, so
            // the trailer object carries it.
            response.product.objectgroups[1].dictionary.Add(new ProductField { fieldname = "length", datatype = "integer" });
            var trailer = response.product.objectgroups[1].GetNewPolicyObjectTemplate();
            trailer.objectno = 2;
            response.policy.objects.Add(trailer);

            // The copy has no current object until SetToObject picks one, and it shares the same
            // policy instance rather than a copy.
            var additional = AdditionalObjectHandlePolicyResponse.CopyWithPropertiesFromPolicyResponse(response);
            Assert.Null(additional.PolicyObject);
            additional.SetToObject(trailer);

            Assert.Same(trailer, additional.PolicyObject);
            Assert.Same(response.policy, additional.policy);
            // The trailer group's one form field has no linked PolicyField, yet a mandatory length
            // field bound to the copy still counts as valid.
            Assert.Null(additional.FormFields().Single().PolicyField);
            var length = new PolicyQuoteField { fieldidentifier = "length", IsMandatory = true, policyResponse = additional };
            Assert.True(length.IsValid);
            // The copy's health declaration is an empty list, not null.
            Assert.Empty(additional.healthdeclaration);
        }
    }
}
