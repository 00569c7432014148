/*
 * Pins the payment-number checks. Bankgiro and postgiro numbers are checked for length and check
 * digit, and account numbers follow rules chosen by the range their clearing number falls in. An
 * empty string means the number passed; otherwise the expected message is compared word for word.
 */
using CyneLix.RestModels.Validation;

namespace CyneLix.RestModels.Tests
{
    public class AccountValidationTests
    {
        [Theory]
        [InlineData("5402-9681", "")]
        [InlineData("540 2961", "")]
        [InlineData("5402-9682", "Felaktig kontrollsiffra i bankgironumret.")]
        [InlineData("540296", "Felaktigt bankgironummer, längden måste vara 7 eller 8 siffror")]
        public void BankGiroNumbersAreCheckedByLengthAndCheckDigit(string number, string expected)
        {
            // Spaces and a dash are both accepted as separators, so "540 2961" and "5402-9681"
            // pass alike.
            Assert.Equal(expected, AccountValidationMethods.ValidateBankGiro(number));
        }

        [Theory]
        [InlineData("28 65 43-4", "")]
        [InlineData("2865435", "Felaktig kontrollsiffra i postgironumret.")]
        [InlineData("12", "Felaktigt postgironummer, längden måste vara mellan 3 och 10 siffror")]
        public void PostGiroNumbersAreCheckedByLengthAndCheckDigit(string number, string expected)
        {
            Assert.Equal(expected, AccountValidationMethods.ValidatePostGiro(number));
        }

        [Theory]
        [InlineData("3300", "Personkonto")]
        [InlineData("3000", "Nordea")]
        [InlineData("9549", "Nordea/Plusgiro")]
        [InlineData("9550", "")]
        [InlineData("12a4", "")]
        public void BankNameComesFromTheClearingRange(string clearing, string bank)
        {
            // 9549 and 9550 pin the upper edge of a clearing range, since one past it has no bank
            // name. A clearing number with a letter gives an empty name rather than an exception.
            Assert.Equal(bank, AccountValidationMethods.GetBankName(clearing));
        }

        [Theory]
        [InlineData("5000", "1234560", "")]
        [InlineData("5999", "123456", "Felaktig kontrollsiffra i kontonumret.")]
        [InlineData("5000", "12345601", "Kontonumret skall vara 7 siffror eller mindre.")]
        [InlineData("4000", "1234567", "")]
        [InlineData("4000", "1234568", "Felaktig kontrollsiffra i kontonumret.")]
        [InlineData("3300", "8112189876", "")]
        [InlineData("3300", "811218987", "Kontonumret skall vara 10 siffror.")]
        [InlineData("6000", "123456789", "")]
        [InlineData("6789", "123456788", "Felaktig kontrollsiffra i kontonumret.")]
        [InlineData("6000", "1234567", "Kontonumret skall vara 8 eller 9 siffror.")]
        [InlineData("9500", "12344", "")]
        [InlineData("9960", "12", "Plusgironummer skall vara mellan 3 och 10 siffror.")]
        [InlineData("8000", "1234567897", "")]
        [InlineData("8000", "1234567898", "Kontrollera att kontonumret är korrekt.")]
        [InlineData("9180", "1234567897", "")]
        [InlineData("9300", "12345674", "")]
        [InlineData("9340", "123456789", "Kontonumret skall vara 8 eller 10 siffror.")]
        [InlineData("0100", "1234560", "Validering saknas.")]
        [InlineData("x100", "1234560", "Ogiltigt clearingnummer.")]
        public void AccountNumbersFollowTheirClearingRangeRules(string clearing, string account, string expected)
        {
            // Only validationError of the returned pair is compared here. Each clearing range
            // brings its own length rule. An unlisted but numeric clearing gets "Validering
            // saknas", while a non-numeric one is rejected as an invalid clearing number.
            Assert.Equal(expected, AccountValidationMethods.ValidateAccountNumber(clearing, account).validationError);
        }

        [Fact]
        public void ShortType1AccountIsPaddedWithZeros()
        {
            // A six-digit account under clearing 5000 comes back padded to seven digits as
            // 0654321, and its check digit then fails.
            Assert.Equal(("0654321", "Felaktig kontrollsiffra i kontonumret."), AccountValidationMethods.ValidateAccountNumber("5000", "654321"));
            // GetCheckDigitMod10 returns the digit as a string: 7 for 123456789.
            Assert.Equal("7", AccountValidationMethods.GetCheckDigitMod10("123456789"));
        }
    }
}
