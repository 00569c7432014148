/*
 * Covers the plain model types around a quote. It checks how form references are matched to term
 * groups and object types, and how service errors are shown and logged. It also checks how
 * documents, customer overviews, sales inputs and maintenance notices convert, and how payment
 * codes, amounts and industry codes map between their stored and displayed forms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using CyneLix.RestModels.AdminModels;
using CyneLix.RestModels.Code;
using CyneLix.RestModels.ModelFunctions;
using CyneLix.RestModels.Models;
using CyneLix.RestModels.Models.Maintenance;
using CyneLix.RestModels.QuoteDisplayModel;

namespace CyneLix.RestModels.Tests
{
    public class ModelTests
    {
        [Fact]
        public void FormReferencesAreComposedPerTermGroup()
        {
            var groups = new List<TermGroupMin> { new() { termgroupno = 301, termgroupversion = 2 }, new() { termgroupno = 302, termgroupversion = 1 } };
            var types = new List<InsuredObjectTypeMin> { new() { termgroupno = 301, termgroupversion = 2, objecttypeno = 1 }, new() { termgroupno = 301, termgroupversion = 1, objecttypeno = 2 } };
            var references = new List<QuoteFormReference>
            {
                new(new QuoteFormDefinition { Id = 1, Name = "Alla", termgroupno = 301, termgroupversion = 0, objecttypeno = 1 }),
                new(new QuoteFormDefinition { Id = 2, Name = "Version 2", termgroupno = 301, termgroupversion = 2, objecttypeno = 3 }),
                new(new QuoteFormDefinition { Id = 3, Name = "Version 1", termgroupno = 301, termgroupversion = 1 }),
            };

            // Group 301 version 2 keeps only the object type with the same group number and
            // version. It gets the reference written for version 2 plus the one with version 0.
            // The version-1 reference is left out, and group 302 gets no references.
            var composed = ObjectTypePerTermGroup.Compose(groups, types, references);

            Assert.Equal(new[] { 1 }, composed[0].ObjectTypes.Select(i => i.objecttypeno));
            Assert.Equal(new[] { 1, 2 }, composed[0].FormReferences.Select(i => i.Id));
            Assert.Empty(composed[1].FormReferences);
            // For a term group, the reference with its exact version is picked. For an object
            // type, the reference with the same objecttypeno is picked, so object type 2, which no
            // reference matches, gives null.
            Assert.Equal("Version 2", composed[0].FormReferenceFor(groups[0]).Name);
            Assert.Equal("Alla", composed[0].FormReferenceFor(types[0]).Name);
            Assert.Null(composed[0].FormReferenceFor(types[1]));
        }

        [Fact]
        public void ServiceErrorsAreShownAndLogged()
        {
            var error = new LormenoRestException("Tjänsten svarade med fel") { ErrorList = {
                new LormenoError { MessageNo = 12, MessageType = "Error", ProgramName = "quote.p", MessageText = "Fel datum", TechnicalMessageText = "date" },
                new LormenoError { MessageType = "Warning", MessageText = "Kontrollera" } } };

            // UserMessage joins the MessageText of every error with <br/>. ToString also lists
            // number, type, program and technical text, writing 0 and empty text where the warning
            // leaves them unset.
            Assert.Equal("Fel datum<br/>Kontrollera", error.UserMessage());
            Assert.Equal("WS Error: 12 -Error - quote.p - Fel datum- date<br/>WS Error: 0 -Warning -  - Kontrollera- ", error.ToString());
            // The type is Error when an Error entry is present, and Information when the list is
            // empty.
            Assert.Equal("Error", error.MessageType);
            Assert.Equal("Information", new LormenoRestException("x").MessageType);

            var log = new LogException(new InvalidOperationException("yttre", new AggregateException("mellan", error)));
            Assert.Equal(("InvalidOperationException", "yttre"), (log.ClassName, log.Message));
            Assert.Equal("AggregateException", log.InnerException.ClassName);
            // At the service exception's level, the message is followed by a line break and the
            // error list as JSON, and the copied chain ends there.
            Assert.StartsWith("Tjänsten svarade med fel\r\n[", log.InnerException.InnerException.Message);
            Assert.Contains("\"messagetext\": \"Fel datum\"", log.InnerException.InnerException.Message);
            Assert.Null(log.InnerException.InnerException.InnerException);
        }

        [Fact]
        public void DocumentsConvertBetweenFileAndBase64()
        {
            var file = new LormenoFile { FileName = "villkor.pdf", Description = "Villkor", Content = Encoding.UTF8.GetBytes("%PDF-1.4") };
            // The explicit conversion writes the content as Base64; JVBERi0xLjQ= is the Base64 of
            // the eight bytes of %PDF-1.4.
            var document = (LormenoDocument)file;
            Assert.Equal(("villkor.pdf", "Villkor", "JVBERi0xLjQ="), (document.filename, document.filedescription, document.data));

            var back = (LormenoFile)document;
            Assert.Equal(file.Content, back.Content);
            // Converting back decodes the content, takes Size from its eight bytes and gives
            // application/pdf for villkor.pdf. Data that is not Base64 throws FormatException.
            Assert.Equal((8L, "application/pdf"), (back.Size, back.ContentType));
            Assert.Throws<FormatException>(() => (LormenoFile)new LormenoDocument { data = "not base64!" });
        }

        [Fact]
        public void CustomerOverviewSortsPoliciesTipsAndUnpaidInvoices()
        {
            var overview = JsonSerializer.Deserialize<ClientInsuranceOverview>("""
                { "client": [ { "clientname": "Anna", "clientorgno": "8112189876", "clientno": 0, "policyholder": [
                  { "clientno": 3, "policyholdername": "Anna", "policyholderorgno": "8112189876", "persontype": "N", "policy": [
                    { "contractno": 1, "contractstatus": "A", "invoice": [ { "invoiceno": 10 }, { "invoiceno": 11, "ispaid": true }, { "invoiceno": 0 },
                      { "invoiceno": 12, "isfuture": true } ], "repayment": [ { "PaymentId": "r1" } ],
                      "objects": [ { "objectno": 2 }, { "objectno": 1 } ] },
                    { "contractno": 2, "contractstatus": "Q", "validtodate": "2000-01-01T00:00:00" },
                    { "contractno": 3, "contractstatus": "R", "invoice": null } ] },
                  { "clientno": 4, "policyholdername": "Anna AB", "policyholderorgno": "5560360793", "persontype": "L", "policy": [
                    { "contractno": 4, "contractstatus": "Q" }, { "contractno": 5, "contractstatus": "C" } ] } ] } ] }
                """);

            // Policies from both policy holders end up in one list, contracts 1 to 5, and only
            // contract 3 is expected among the tips.
            Assert.Equal(new uint[] { 1, 2, 3, 4, 5 }, overview.Policies.Select(i => i.contractno));
            Assert.Equal(new uint[] { 3 }, overview.Tips.Select(i => i.contractno));
            // Unpaid leaves out the paid invoice 11 and the invoice numbered 0, but keeps the
            // future invoice 12.
            Assert.Equal(new[] { 10, 12 }, overview.Unpaid.Select(i => i.invoiceno));
            var first = overview.Policies.First();
            // The first policy has two invoices due, 10 and 12. The last policy has no invoices
            // and has none due; its status C makes it canceled.
            Assert.Equal(2, first.NumberOfInvoicesDue());
            Assert.Equal(0, overview.Policies.Last().NumberOfInvoicesDue());
            Assert.False(first.Canceled());
            Assert.True(overview.Policies.Last().Canceled());
            // The repayment points back to the very policy that holds it. A policy without a
            // repayment gives null.
            Assert.Same(first, first.Repayment.Policy);
            Assert.Null(overview.Policies.Last().Repayment);
            Assert.Equal(1, first.Object.objectno);
            // With clientno 0, ClientNo comes from the policy holder that matches the client. Once
            // the client name changes, no holder matches and it is null. A nonzero clientno is
            // returned as it stands.
            Assert.Equal(3, overview.Client.ClientNo);
            overview.Client.clientname = "Bertil";
            Assert.Null(overview.Client.ClientNo);
            overview.Client.clientno = 9;
            Assert.Equal(9, overview.Client.ClientNo);
        }

        [Fact]
        public void SalesProcessInputsShowOnlyVisibleUserFields()
        {
            var process = new Saleprocess { salesprocessno = 42, input = {
                new Input { fieldname = "salesprocessno", value = "1" },
                new Input { fieldname = "regno", value = "ABC123" },
                new Input { fieldname = "partner", value = "7", hidden = true } } };

            // The salesprocessno input takes its value from the process, 42 rather than 1. Display
            // is false for it and for hidden inputs, so only regno would be shown.
            var values = process.GetInputValues;
            Assert.Equal(new[] { ("salesprocessno", "42", false), ("regno", "ABC123", true), ("partner", "7", false) },
                values.Select(i => (i.key, i.value, i.Display)));
            Assert.False(new InputValue().Display);
        }

        [Fact]
        public void UserUpdatesCopyOnlyAllowedProperties()
        {
            var typed = new ClientResponse { clientname = "Hacker", email = "ny@example.se", accountno = "1", clearingno = "5000" };
            var stored = new ClientResponse { clientname = "Anna", email = "gammal@example.se", accountno = "2" };

            // Update copies only the fields a user may change, here email and clearingno.
            // Clientname and accountno keep their stored values unless updateAll is passed.
            typed.Update(stored);
            Assert.Equal(("Anna", "ny@example.se", "2", "5000"), (stored.clientname, stored.email, stored.accountno, stored.clearingno));
            typed.Update(stored, updateAll: true);
            Assert.Equal(("Hacker", "1"), (stored.clientname, stored.accountno));
        }

        [Fact]
        public void MaintenanceNoticesKeepTheirTypes()
        {
            var maintenance = new Maintenance { Id = 1, Message = "Underhåll", MaintenanceInformation = new List<MaintenanceInformation> {
                new ProductCategoryMaintenance { CloseWhat = CloseWhat.ProductCategory, ProductCategories = new List<string> { "Bil" } },
                new PurchaseProcessMaintenance { CloseWhat = CloseWhat.PurchaseProcess, PurchaseProcesses = new List<int> { 3 } },
                new MaintenancMyPages { CloseWhat = CloseWhat.MyPages } } };

            // Each notice is written with its class name under "$type", and that name lets
            // deserialisation restore the subclasses.
            var json = JsonSerializer.Serialize(maintenance);
            Assert.Contains("\"$type\":\"MaintenancMyPages\"", json);
            var read = JsonSerializer.Deserialize<Maintenance>(json);
            Assert.Equal(new[] { typeof(ProductCategoryMaintenance), typeof(PurchaseProcessMaintenance), typeof(MaintenancMyPages) },
                read.MaintenanceInformation.Select(i => i.GetType()));
            Assert.Equal("Bil", ((ProductCategoryMaintenance)read.MaintenanceInformation[0]).ProductCategories[0]);
            Assert.Equal(3, ((PurchaseProcessMaintenance)read.MaintenanceInformation[1]).PurchaseProcesses[0]);

            // An unknown "$type" falls back to the base class, and a CloseWhat number with no enum
            // member reads as Unknown.
            var unknown = JsonSerializer.Deserialize<Maintenance>("""{ "MaintenanceInformation": [ { "$type": "Other", "CloseWhat": 1567 } ] }""");
            Assert.Equal((typeof(MaintenanceInformation), CloseWhat.Unknown), (unknown.MaintenanceInformation[0].GetType(), unknown.MaintenanceInformation[0].CloseWhat));
        }

        [Fact]
        public async Task NamesAndHelpersDescribeTheModels()
        {
            // GetDisplayName gives the DisplayName attribute when one is set, and otherwise the
            // type name, as for QuoteForm.
            Assert.Equal("Textfält", typeof(TextField).GetDisplayName());
            Assert.Equal("QuoteForm", typeof(QuoteForm).GetDisplayName());
            Assert.Equal("Släpvagn", ProductCategory.Släp.DisplayName());
            Assert.Equal("Bil", ProductCategory.Bil.DisplayName());
            // A container names its child fields first, separated by commas, and then its own
            // label in parentheses. An expandable field puts its headline before its label, and a
            // bare BaseField gives its type name.
            Assert.Equal("Textstycke, Avdelare (Fältlista)", new PolicyObjectContainerField { Fields = { new ParagraphField(), new SeparatorField() } }.GetFieldName());
            Assert.Equal("Mer(Expanderbart fält)", new ExpandableField { Headline = "Mer" }.GetFieldName());
            Assert.Equal("BaseField", new BaseField().GetFieldName());
            var regno = new PolicyQuoteField { fieldidentifier = "regno" };
            // The field is placed in a form over the test response before it is named, and it then
            // gives the label Registreringsnummer for regno.
            TestData.Form(TestData.Response(), regno);
            Assert.Equal("Offertfält: Registreringsnummer", regno.GetFieldName());

            var order = new List<int>();
            // ForEachAsync awaits each item before it starts the next. Delays of 30, 1 and 10 ms
            // still finish in list order, whereas running them together would finish the 1 ms
            // delay first.
            await new List<int> { 30, 1, 10 }.ForEachAsync(async i => { await Task.Delay(i); order.Add(i); });
            Assert.Equal(new[] { 30, 1, 10 }, order);

            var response = TestData.Response();
            // The cast to PolicyUpdate shares the policy and health declaration instances rather
            // than copying them, and leaves action null.
            var update = (PolicyUpdate)response;
            Assert.Same(response.policy, update.policy);
            Assert.Same(response.healthdeclaration, update.healthdeclaration);
            Assert.Null(update.action);

            var glass = response.product.objectgroups[0].covergroups[0].covers[1];
            Assert.Equal("Glas", glass.name);
            Assert.StartsWith("Glasdelen gäller", glass.Description);
            // A cover is disabled when its selectiontype is N. The second cover of the first cover
            // group, Glas, is not disabled.
            Assert.False(glass.IsDisabled);
            Assert.True(new ProductCover { selectiontype = "N" }.IsDisabled);
            // Without a known description the text is Saknar beskrivning, while the name SAAB*
            // with term 13 gets a description that mentions 100 procent.
            Assert.Equal("Saknar beskrivning", new ProductCover { _name = "Saab X", termno = 99 }.Description);
            Assert.Contains("100 procent", new ProductCover { _name = "SAAB*", termno = 13 }.Description);

            // DisplayName appends the model year, with non-breaking spaces around the dash, only
            // when yearfrom is set.
            Assert.Equal("Volvo Modellår:2010&nbsp;-&nbsp;", new ObjectModel { name = "Volvo", yearfrom = 2010 }.DisplayName);
            Assert.Equal("Volvo", new ObjectModel { name = "Volvo" }.DisplayName);
            Assert.Equal(505, response.matrix.prices[0].totalannualamount);
        }

        [Fact]
        public void CodesAndAmountsConvertBetweenServiceAndCaller()
        {
            var client = new ClientResponse { paymenttype = "PG" };
            // PaymentType maps to and from the two-letter code: PG is Postgiro and BA is
            // Bankkonto. Undefined writes an empty code, and an unknown code reads as Undefined.
            Assert.Equal(PaymentType.Postgiro, client.PaymentType);
            client.PaymentType = PaymentType.Bankkonto;
            Assert.Equal("BA", client.paymenttype);
            client.PaymentType = PaymentType.Undefined;
            Assert.Equal("", client.paymenttype);
            client.paymenttype = "XX";
            Assert.Equal(PaymentType.Undefined, client.PaymentType);
            client.turnovernordicInKronor = 2500;
            // turnovernordic is held in thousands, so 2500 kronor reads as 2.5.
            Assert.Equal(2.5f, client.turnovernordic);

            var code = new BusinessIndustryCode { industrycode = "43210", businessname = "Elinstallation", maxturnover = 900 };
            // NelormeNodBusiness copies the number and name from the industry code, and
            // IndustryCode then returns that same code instance.
            var business = InsuredBusiness.NelormeNodBusiness(code, mainBusiness: true);
            Assert.Equal(("43210", "Elinstallation", true), (business.industrycode, business.businessdescription, business.ismainbusiness));
            Assert.Same(code, business.IndustryCode);
            var codes = Enumerable.Range(0, 20000).Select(i => new BusinessIndustryCode { industrycode = "p" + i, businessname = "n" + i }).ToList();
            var together = new System.Threading.Barrier(2);
            // The barrier releases two long-running tasks together, and both register the same
            // 20000 codes at once. Afterwards each industrycode must still resolve to its own
            // instance.
            Task.WaitAll(Enumerable.Range(0, 2).Select(_ => Task.Factory.StartNew(() =>
            {
                together.SignalAndWait();
                codes.ForEach(i => InsuredBusiness.NelormeNodBusiness(i));
            }, TaskCreationOptions.LongRunning)).ToArray());
            Assert.All(codes, i => Assert.Same(i, new InsuredBusiness { industrycode = i.industrycode }.IndustryCode));
            // An industrycode that was never registered yields a new code built from the
            // business's own number and description.
            var unknown = new InsuredBusiness { industrycode = "00001", businessdescription = "Annat" }.IndustryCode;
            Assert.Equal(("00001", "Annat"), (unknown.industrycode, unknown.businessname));
            business.turnovernordicInKronor = 1_234_567;
            // 1 234 567 kronor is 1234.567 thousand, and setting 1.2345 thousand reads back as
            // 1234 whole kronor.
            Assert.Equal(1234.567f, business.turnovernordic);
            business.turnovernordic = 1.2345f;
            Assert.Equal(1234, business.turnovernordicInKronor);

            var address = new Address { addressrow1 = "Storgatan 1", city = "Stockholm", email = "a@b.se", addressno = 4, isprimaryaddress = true };
            // The GDPR clear blanks address, city and email but keeps addressno and the primary
            // flag.
            address.ClearFieldsForGdpr();
            Assert.Equal(("", "", "", 4, true), (address.address, address.city, address.email, address.addressno, address.isprimaryaddress));
        }
    }
}
