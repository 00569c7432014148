/*
 * Checks Criteria.Evaluate against the shared test response. The field value is compared with
 * Value by the field's data type. A selected term or a blank field name can settle the result
 * without any comparison.
 */
using System;
using CyneLix.RestModels.Code;
using CyneLix.RestModels.QuoteDisplayModel;

namespace CyneLix.RestModels.Tests
{
    public class CriteriaTests
    {
        /// <summary>
        /// Builds one criterion per call and evaluates it against a fresh test response.
        /// </summary>
        static bool Evaluate(string field, string comparison, string value, string property = null) =>
            new Criteria { PolicyFieldName = field, comparisonString = comparison, Value = value, SelectedDictionaryPropertyStr = property }
                .Evaluate(TestData.Response());

        [Fact]
        public void CriteriaCompareTheFieldValueByItsDataType()
        {
            // Numbers, booleans, text and dates are each compared by their own type, and
            // "2020-05-01 13:45" is expected to equal registered.
            Assert.True(Evaluate("covergroup", "equals", "1"));
            Assert.True(Evaluate("mileage", "greater", "1499"));
            Assert.True(Evaluate("leased", "equals", "True"));
            Assert.True(Evaluate("usage", "notEqual", "P"));
            Assert.True(Evaluate("registered", "less", "2020-05-02"));
            Assert.True(Evaluate("registered", "equals", "2020-05-01 13:45"));
            Assert.False(Evaluate("color", "equals", "röd"));
            Assert.True(Evaluate("usage", "greater", "2", "lookupvaluesCount"));
        }

        [Theory]
        [InlineData("less", 1999, false)]
        [InlineData("less", 2001, true)]
        [InlineData("lessOrEquals", 2000, true)]
        [InlineData("lessOrEquals", 1999, false)]
        [InlineData("equals", 2000, true)]
        [InlineData("greaterOrEquals", 2000, true)]
        [InlineData("greaterOrEquals", 2001, false)]
        [InlineData("greater", 1999, true)]
        [InlineData("greater", 2000, false)]
        [InlineData("notEqual", 2000, false)]
        [InlineData("-2", 2001, true)]
        public void EachOperatorComparesTheFieldAgainstTheValue(string comparison, int value, bool expected)
        {
            // The field is on the left of the operator. Deduction is 2000 in the test data, so
            // "less" holds against 2001 and fails against 1999.
            Assert.Equal(expected, Evaluate("deduction", comparison, value.ToString()));
        }

        [Fact]
        public void CriteriaWithoutFieldPassAndMissingFieldsFail()
        {
            // A blank field name leaves nothing to check, so the criterion passes. An unknown
            // field fails, and an unknown operator throws ArgumentException.
            Assert.True(Evaluate(" ", "equals", "x"));
            Assert.False(Evaluate("nosuchfield", "equals", "x"));
            Assert.Throws<ArgumentException>(() => Evaluate("deduction", "between", "1"));
        }

        [Fact]
        public void SelectedTermDecidesAlone()
        {
            var response = TestData.Response();
            // A selected term number settles the result on its own: term 4 passes even though its
            // field does not exist, and term 8 fails.
            Assert.True(new Criteria { TermNoSelected = 4, PolicyFieldName = "nosuchfield" }.Evaluate(response));
            Assert.False(new Criteria { TermNoSelected = 8 }.Evaluate(response));
        }

        [Fact]
        public void OperatorsHaveSwedishLabels()
        {
            Assert.Equal(new[] { "Mindre än", "Lika med eller Mindre än", "Lika med", "Lika med eller större än", "Större än", "Skilt från" },
                Array.ConvertAll(new[] { CriteriaOperators.less, CriteriaOperators.lessOrEquals, CriteriaOperators.equals,
                    CriteriaOperators.greaterOrEquals, CriteriaOperators.greater, CriteriaOperators.notEqual }, i => i.DisplayName()));
            // Enum.Parse also accepts the numeric value as text, so "2" parses as greater.
            Assert.Equal(CriteriaOperators.greater, Enum.Parse<CriteriaOperators>("2"));
        }
    }
}
