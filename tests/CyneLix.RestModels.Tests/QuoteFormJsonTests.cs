/*
 * Checks that a quote form deserialized with System.Text.Json rebuilds its field and panel
 * subclasses from their $type values, including fields nested inside containers, and that
 * serializing and reading it back keeps those types and their values. Fields and panels treat an
 * unknown $type differently.
 */
using System.Linq;
using System.Text.Json;
using CyneLix.RestModels.QuoteDisplayModel;

namespace CyneLix.RestModels.Tests
{
    public class QuoteFormJsonTests
    {
        /// <summary>
        /// The JSON includes a field with an unknown $type, and the panel's $type comes after its
        /// Fields.
        /// </summary>
        const string FormJson = """
        { "ProductCategory": "Bil", "Frames": [ { "PageTitle": "Offert", "Panels": [
          { "Fields": [
            { "$type": "PolicyQuoteField", "fieldidentifier": "regno", "IsMandatory": true },
            { "$type": "MultiColumnContainerField", "Column1Fields": [ { "$type": "TextField", "Text": "a" } ],
              "Column2Fields": [ { "$type": "ExpandableField", "Headline": "Mer", "ExpandableFields": [ { "$type": "SeparatorField" } ] } ] },
            { "$type": "TermsField", "Criterias": [ { "PolicyFieldName": "usage", "Value": "T", "comparisonString": "equals" } ],
              "Fields": [ { "$type": "ParagraphField", "Text": "t" } ] },
            { "$type": "PolicyObjectContainerField", "Fields": [ { "$type": "ImageField", "Name": "logo" } ] },
            { "$type": "NoSuchField", "Order": 3 } ],
            "$type": "StandardPanel" } ] } ] }
        """;

        [Fact]
        public void QuoteFormIsReadAndWrittenWithFieldAndPanelTypes()
        {
            var form = JsonSerializer.Deserialize<QuoteForm>(FormJson);
            var fields = form.Frames[0].Panels[0].Fields;

            Assert.IsType<StandardPanel>(form.Frames[0].Panels[0]);
            // The unknown NoSuchField becomes a plain BaseField and still keeps its Order of 3.
            Assert.Equal(new[] { typeof(PolicyQuoteField), typeof(MultiColumnContainerField), typeof(TermsField), typeof(PolicyObjectContainerField), typeof(BaseField) },
                fields.Select(i => i.GetType()));
            Assert.Equal(3, fields[4].Order);
            // Round trip: the form is serialized and read back, then nested subclasses and values
            // are checked on the copy.
            var again = JsonSerializer.Deserialize<QuoteForm>(JsonSerializer.Serialize(form));
            var columns = (MultiColumnContainerField)again.Frames[0].Panels[0].Fields[1];
            Assert.IsType<SeparatorField>(((ExpandableField)columns.Column2Fields[0]).ExpandableFields[0]);
            Assert.Equal("a", ((TextField)columns.Column1Fields[0]).Text);
            Assert.Equal("usage", ((TermsField)again.Frames[0].Panels[0].Fields[2]).Criterias[0].PolicyFieldName);
            Assert.True(((PolicyQuoteField)again.Frames[0].Panels[0].Fields[0]).IsMandatory);
            Assert.Equal("Offert", again.Frames[0].PageTitle);
        }

        [Theory]
        [InlineData("""{ "Fields": [] }""")]
        [InlineData("""{ "$type": "NoSuchPanel", "Fields": [] }""")]
        public void PanelWithoutKnownTypeIsRejected(string panel)
        {
            Assert.Throws<JsonException>(() => JsonSerializer.Deserialize<QuoteForm>("""{ "Frames": [ { "Panels": [ """ + panel + " ] } ] }"));
        }
    }
}
