/*
 * Binds quote form fields to a policy response through TestData.Form and checks visibility,
 * validity, values, read-only state and page navigation. Containers such as expandable,
 * multi-column, policy-object and terms fields take their visibility and validity from their
 * children. Form, page and panel validity then roll up from those containers. Clearing a field's
 * value writes through to the policy, and navigation keeps exactly one frame active.
 */
using System.Collections.Generic;
using System.Linq;
using CyneLix.RestModels.Models;
using CyneLix.RestModels.QuoteDisplayModel;

namespace CyneLix.RestModels.Tests
{
    public class QuoteFormBindingTests
    {
        [Fact]
        public void BoundFormReportsFieldVisibilityAndValidity()
        {
            var response = TestData.Response(bind: false);
            // The uppercase identifier still binds to the regno field, so the lookup ignores case.
            var regno = new PolicyQuoteField { fieldidentifier = "REGNO", IsMandatory = true };
            var missing = new PolicyQuoteField { fieldidentifier = "nosuchfield" };
            var client = new ClientDetailsField();
            var health = new HealthDeclarationField();
            var extras = new OptionalCoverageField();
            var additional = new AdditionalObjectsField();
            // TermNoLimit 4 narrows the comparison to the requirement shown below.
            var comparison = new CoverageComparisonField { TermNoLimit = 4 };
            var previous = new PreviousInsuranceField();
            var form = TestData.Form(response, regno, missing, client, health, extras, additional, comparison, previous);

            Assert.True(regno.IsVisible && regno.IsValid && regno.HasValue);
            Assert.False(missing.IsVisible);
            Assert.True(client.IsVisible && client.IsValid && client.HasValue);
            Assert.True(health.IsVisible && health.IsValid);
            Assert.True(extras.IsVisible && extras.HasValue);
            Assert.Equal(new[] { 2 }, additional.ProductObjects.Select(i => i.objectgroupno));
            Assert.Equal(new[] { "Rutor ska vara hela" }, comparison.RelevantRequirements.Select(i => i.wordingtext));
            // The previous-insurance field fails with its own message, which keeps the whole form
            // invalid. Setting companyunitno and oldcontractno is all it takes to make the form
            // valid.
            Assert.False(previous.IsValid);
            Assert.Equal(new[] { "Ange tidigare försäkringsstatus" }, previous.CustomValidationMessages);
            Assert.False(form.IsValid);

            response.policy.companyunitno = 12;
            response.policy.oldcontractno = "A-1";
            Assert.True(form.IsValid);
            // Clearing the mandatory regno empties it and makes the form invalid again.
            regno.ClearValue();
            Assert.False(regno.HasValue);
            Assert.False(form.IsValid);
            // Clearing the extras field removes the term 4 cover from the policy object's covers.
            extras.ClearValue();
            Assert.DoesNotContain(response.PolicyObject.covers, i => i.termno == 4);
        }

        [Fact]
        public void MandatoryFieldWithoutValueReportsWhy()
        {
            var response = TestData.Response();
            var deduction = new PolicyQuoteField { fieldidentifier = "mileage", IsMandatory = true };
            var regno = new PolicyQuoteField { fieldidentifier = "regno" };
            TestData.Form(response, deduction, regno);
            deduction.ClearValue();
            regno.ClearValue();

            // A mandatory field gets the generic message. The regno field is not marked mandatory
            // but is still invalid and gets its own message.
            Assert.False(deduction.IsValid);
            Assert.Equal(new[] { "Fältet är obligatoriskt" }, deduction.CustomValidationMessages);
            Assert.False(regno.IsValid);
            Assert.Equal(new[] { "Registreringsnummer behöver fyllas i." }, regno.CustomValidationMessages);
        }

        [Fact]
        public void DeductionFieldShowsOnlyWithVagnskadaCover()
        {
            var response = TestData.Response();
            var deduction = new PolicyQuoteField { fieldidentifier = "deduction" };
            TestData.Form(response, deduction);

            // With cover group 1 the deduction field is hidden. Switching to group 2 shows it.
            Assert.False(deduction.IsVisible);
            response.PolicyObject.GetField("covergroup").value = "2";
            Assert.True(deduction.IsVisible);
        }

        [Fact]
        public void ContainersFollowTheirVisibleChildren()
        {
            var response = TestData.Response();
            var hidden = new PolicyQuoteField { fieldidentifier = "nosuchfield" };
            var regno = new PolicyQuoteField { fieldidentifier = "regno" };
            // The expandable holds only a field that cannot bind, so it is hidden. The column
            // container stays visible through regno even though its third column holds a hidden
            // field.
            var expandable = new ExpandableField { ExpandableFields = { hidden } };
            var columns = new MultiColumnContainerField { Column1Fields = { regno }, Column3Fields = { new PolicyQuoteField { fieldidentifier = "nosuchfield" } } };
            var list = new PolicyObjectContainerField { Fields = { new TextField { Text = "", HideIfEmpty = false } } };
            var terms = new TermsField { Fields = { new TextField { Text = "{{covername}}" } },
                Criterias = { new Criteria { PolicyFieldName = "usage", Value = "P", comparisonString = "equals" } } };
            var form = TestData.Form(response, expandable, columns, list, terms);

            Assert.False(expandable.IsVisible);
            Assert.True(columns.IsVisible && list.IsVisible);
            Assert.False(terms.IsVisible);
            response.PolicyObject.GetField("usage").value = "P";
            Assert.True(terms.IsVisible);

            // Emptying regno leaves the columns with no value, makes them invalid, and makes the
            // enclosing panel invalid too.
            response.PolicyObject.GetField("regno").value = "";
            Assert.True(columns.HasValue == false && !columns.IsValid);
            Assert.False(form.Frames[0].Panels[0].IsValid);
            // PerformValidation turns on ShowValidationMessage for the field and for both
            // containers.
            form.PerformValidation();
            Assert.True(regno.ShowValidationMessage && columns.ShowValidationMessage && terms.ShowValidationMessage);

            columns.ClearValue();
            // The expandable stays valid because its only child is hidden.
            Assert.True(expandable.IsValid);
        }

        [Fact]
        public void HiddenPanelsAndEmptyDeclarationsDoNotBlockTheForm()
        {
            var response = TestData.Response();
            // Cover group 2 has no health declaration.
            response.PolicyObject.GetField("covergroup").value = "2";
            var health = new HealthDeclarationField();
            var form = TestData.Form(response, new PolicyQuoteField { fieldidentifier = "regno" });
            var hiddenPanel = new StandardPanel { Fields = { new PolicyQuoteField { fieldidentifier = "nosuchfield" } } };
            form.Frames[0].Panels.Add(hiddenPanel);
            form.Frames[0].Panels[0].Fields.Add(health);
            // Called again so that the panel and the field added after TestData.Form also receive
            // the response.
            form.SetAllPolicyResponse(response);

            // A panel with only hidden fields is hidden and does not block the form. The
            // declaration field stays visible and valid even with no declaration behind it.
            Assert.False(hiddenPanel.IsVisible);
            Assert.True(health.IsVisible);
            Assert.True(health.IsValid);
            Assert.True(form.IsValid);
        }

        [Fact]
        public void ReadOnlyReachesFieldsFromFormPageAndPanel()
        {
            var response = TestData.Response();
            var regno = new PolicyQuoteField { fieldidentifier = "regno" };
            var nested = new TextField { Text = "x" };
            var form = TestData.Form(response, regno, new ExpandableField { ExpandableFields = { nested } });
            var page = form.Frames[0];

            // ReadOnly set on the form, the page or the panel reaches every field below it,
            // including fields nested in an expandable. A field's own flag affects only that
            // field.
            Assert.False(regno.IsReadOnly || nested.IsReadOnly);
            form.ReadOnly = true;
            Assert.True(regno.IsReadOnly && nested.IsReadOnly);
            form.ReadOnly = false;
            page.ReadOnly = true;
            Assert.True(nested.IsReadOnly);
            page.ReadOnly = false;
            page.Panels[0].ReadOnly = true;
            Assert.True(regno.IsReadOnly);
            page.Panels[0].ReadOnly = false;
            regno.ReadOnly = true;
            Assert.True(regno.IsReadOnly);
            Assert.False(nested.IsReadOnly);
            // A field that was never bound to a form reports read-only.
            Assert.True(new TextField().IsReadOnly);
        }

        [Fact]
        public void NavigationMovesTheActivePage()
        {
            var form = new QuoteForm { ProductCategory = "Båt" };
            form.Frames.AddRange(new[] { new Frame { PageTitle = "Start" }, new Frame { PageTitle = "Pris", NavTitle = "Betala" }, new Frame { PageTitle = "Tack" } });
            var changes = new List<Frame>();
            form.FrameChanged += (s, f) => changes.Add(f);

            // The first frame is active before any move. GetNavTitle falls back to PageTitle when
            // NavTitle is not set.
            Assert.Equal("Start", form.ActiveFrame.GetNavTitle);
            form.GotoFrame(form.Frames[1]);
            Assert.Equal("Betala", form.ActiveFrame.GetNavTitle);
            form.GotoThankYouPage();
            Assert.Equal("Tack", form.ActiveFrame.PageTitle);
            Assert.Single(form.Frames, i => i.Active);
            // FrameChanged fires once for each move and not for the frame that starts out active.
            Assert.Equal(new[] { "Pris", "Tack" }, changes.Select(i => i.PageTitle));
            // The category text maps to the enum, and an unknown name maps to Saknas.
            Assert.Equal(ProductCategory.Båt, form.Category);
            form.ProductCategory = "Okänd";
            Assert.Equal(ProductCategory.Saknas, form.Category);
        }
    }
}
