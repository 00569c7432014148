/*
 * Pins Personnummer parsing, formatting and validation. It covers short and long forms, the
 * century taken from the separator, and coordination and organisation numbers. It also covers
 * options that forbid those numbers and the messages PersonnummerValidator gives.
 */
using System;
using System.Linq;
using CyneLix.RestModels.Validation;

namespace CyneLix.RestModels.Tests
{
    public class PersonnummerTests
    {
        [Fact]
        public void PersonnummerIsParsedAndFormatted()
        {
            var ssn = Personnummer.Parse("811218-9876");

            Assert.Equal("1981", ssn.FullYear);
            Assert.Equal("12", ssn.Month);
            Assert.Equal("18", ssn.Day);
            Assert.True(ssn.IsMale);
            Assert.False(ssn.IsCoordinationNumber || ssn.IsOrganisationNumber);
            Assert.Equal("811218-9876", ssn.Format());
            // The long format without a separator gives all twelve digits, century included.
            Assert.Equal("198112189876", ssn.Format(longFormat: true, showSeparator: false));
            Assert.True(Personnummer.Parse("8112189884").IsFemale);
        }

        [Theory]
        [InlineData("121212-1212", "2012")]
        [InlineData("121212+1212", "1912")]
        [InlineData("191212121212", "1912")]
        [InlineData("990101-0018", "1999")]
        public void CenturyComesFromTheSeparatorAndToday(string number, string year)
        {
            var ssn = Personnummer.Parse(number);
            Assert.Equal(year, ssn.FullYear);
            // A 12-digit number carries its own century. A short one takes its century from the
            // separator, "-" within 100 years and "+" beyond. The separator in the result is
            // recomputed from today's date.
            Assert.Equal(DateTime.Now.Year - int.Parse(year) >= 100 ? "+" : "-", ssn.Separator);
        }

        [Fact]
        public void CoordinationAndOrganisationNumbersAreRecognised()
        {
            var coordination = Personnummer.Parse("8112789873");
            Assert.True(coordination.IsCoordinationNumber);
            // Day keeps the digits as written, 78, and Format prints them unchanged.
            Assert.Equal("78", coordination.Day);
            Assert.Equal("811278-9873", coordination.Format());

            var organisation = Personnummer.Parse("556036-0793");
            Assert.True(organisation.IsOrganisationNumber);
            Assert.Equal("556036-0793", organisation.Format());
            // Age is expected to count from 1955 for this organisation number.
            Assert.Equal(DateTime.Now.Year - 1955, organisation.Age);

            var personsOnly = new Personnummer.Options { AllowCoordinationNumber = false, AllowOrganisationNumber = false };
            // With both options off, coordination and organisation numbers throw
            // PersonnummerException instead of parsing.
            Assert.Throws<PersonnummerException>(() => Personnummer.Parse("8112789873", personsOnly));
            Assert.Throws<PersonnummerException>(() => Personnummer.Parse("5560360793", personsOnly));
            Assert.True(Personnummer.Parse("8507699802", new Personnummer.Options { AllowOrganisationNumber = true }).IsOrganisationNumber);
        }

        [Theory]
        [InlineData("8112189877")]
        [InlineData("811218-0006")]
        [InlineData("81121898")]
        [InlineData(null)]
        public void InvalidNumbersAreRejected(string number)
        {
            // A bad check digit, a wrong length or null all give false rather than an exception.
            Assert.False(Personnummer.Valid(number));
        }

        [Fact]
        public void ValidatorReportsMissingLongAndInvalidNumbers()
        {
            string Messages(string i) => string.Join("|", new PersonnummerValidator().Validate(i).Errors.Select(e => e.ErrorMessage));

            Assert.Equal("", Messages("8112189876"));
            // An empty number gives both the required and the invalid message. A 12-digit number
            // with a separator also fails the 10-digit rule. A wrong check digit gives only the
            // invalid message.
            Assert.Equal("Person eller organisationnummer behöver anges.|Ogiltig personnummer (ÅÅMMDDNNNN)", Messages(""));
            Assert.Equal("Person eller organisationnummer måste vara 10 siffror.|Ogiltig personnummer (ÅÅMMDDNNNN)", Messages("19811218-9877"));
            Assert.Equal("Ogiltig personnummer (ÅÅMMDDNNNN)", Messages("8112189877"));
        }
    }
}
