/*
 * Validates bankgiro and postgiro numbers, and clearing and account number pairs, by checking
 * their length and a check digit. ValidateAccountNumber and GetBankName both parse the clearing
 * number and take the first entry in the static Methods table whose inclusive range contains it.
 * If no entry matches, they use a fallback entry instead. Each validator trims or pads the account
 * and then calls chk10 (Luhn over all but the last digit) or chk11 (weighted mod-11). An empty
 * string from these means success, and any other string is the error text. Invalid input is
 * reported as text rather than by exceptions, except that null input or non-digit characters in
 * the checked digits throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CyneLix.RestModels.Validation
{
    /// <summary>
    /// Enkel clearingnummer/kontonummer validering
    /// </summary>
    public static class AccountValidationMethods
    {
        public static string ValidateBankGiro(string bankgiroAccount)
        {
            // Spaces and hyphens are stripped first, so formatted input such as "123-4567" counts
            // as 7 digits. A null argument throws here.
            bankgiroAccount = bankgiroAccount.Replace(" ", "").Replace("-", "");

            //Kontrollera att det kan vara ett bankgironummer
            if (!bankgiroAccount.Length.IsInRange(7, 8))
            {
                return "Felaktigt bankgironummer, längden måste vara 7 eller 8 siffror";
            }

            //Kontrollera att kontrollsiffran stämmer
            if (string.IsNullOrWhiteSpace(chk10(bankgiroAccount, bankgiroAccount.Substring(bankgiroAccount.Length - 1, 1))))
            {
                // chk10 gets the whole number plus its last digit and drops that last character
                // itself, so the final digit is compared with the Luhn digit of the digits before
                // it.
                return "";
            }
            else
            {
                return "Felaktig kontrollsiffra i bankgironumret.";
            }
        }

        public static string ValidatePostGiro(string postgiroAccount)
        {
            // Same path as ValidateBankGiro, but any length from 3 to 10 digits is accepted before
            // the check digit is tested.
            postgiroAccount = postgiroAccount.Replace(" ", "").Replace("-", "");

            //Kontrollera att det kan vara ett postgironummer
            if (!postgiroAccount.Length.IsInRange(3, 10))
            {
                return "Felaktigt postgironummer, längden måste vara mellan 3 och 10 siffror";
            }

            //Kontrollera att kontrollsiffran stämmer
            if (string.IsNullOrWhiteSpace(chk10(postgiroAccount, postgiroAccount.Substring(postgiroAccount.Length - 1, 1))))
            {
                return "";
            }
            else
            {
                return "Felaktig kontrollsiffra i postgironumret.";
            }

        }

        /// <summary>
        /// Hämtar bankens namn baserat på clearingnumret.
        /// </summary>
        public static string GetBankName(string clearingno)
        {
            // A non-numeric clearing number gives null and so an empty name. A numeric one outside
            // every range gets the fallback entry, whose name is also empty, so the two cases look
            // the same to callers.
            AccountNoValidation validationObject = GetValidationObject(clearingno);

            if (validationObject != null)
            {
                return validationObject.BankName;
            }
            else
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// Validerar kontonumret
        /// </summary>
        /// <param name="clearingno">Clearingnummer</param>
        /// <param name="accountno">Kontonummer</param>
        /// <remarks>
        /// Funktionen returnerar den kontonummermodifierade versionen av kontonumret.
        /// Utifall vi vill visa det modifierade i felmeddelandet.
        /// </remarks>
        /// <returns>Kontonumret om det är korrekt, eller ett textmeddelande med feltext</returns>
        public static (string accountNumber, string validationError) ValidateAccountNumber(string clearingno, string accountno)
        {
            AccountNoValidation validationObject = GetValidationObject(clearingno);

            if (validationObject != null)
            {
                // The validator's tuple is passed through unchanged, so the returned account
                // number may be the zero-padded form rather than the caller's input.
                return validationObject.ValidationMethod.Invoke(clearingno, accountno);
            }
            else
            {
                // Reached only when the clearing number does not parse as an int. A numeric
                // clearing number with no matching range still reaches the fallback validator,
                // which reports missing validation instead.
                return (accountno, "Ogiltigt clearingnummer.");
            }
        }

        /// <summary>
        /// Hämta valideringsmetoden för aktuellt intervall.
        /// </summary>
        private static AccountNoValidation GetValidationObject(string clearingno)
        {
            // int.TryParse with default settings, so the range lookup works on the numeric value
            // and not on the raw text.
            if (int.TryParse(clearingno, out int clearingNumber))
            {

                // The condition means From <= n <= To. The first hit in list order wins, so 3300
                // matches Personkonto (3300–3300) before Nordea (3000–3399), while 3301 falls
                // through to Nordea.
                var found = Methods.FirstOrDefault(i => (i.From <= clearingNumber && !(i.To < clearingNumber)));
                // An unmatched number gets a new entry on each call, with range 0–0, an empty bank
                // name and a validator that always returns the account unchanged with "Validering
                // saknas.".
                return found ?? new AccountNoValidation(0, 0, "", (c, k) => (k, "Validering saknas."));
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Inclusive clearing ranges with bank names and validators, shared by every call. Order
        /// matters because the lookup takes the first match, so an entry placed after an
        /// overlapping range is never reached for the shared numbers.
        /// </summary>
        private static List<AccountNoValidation> Methods = new List<AccountNoValidation>
        {
         new AccountNoValidation(3300,3300,"Personkonto", ValidateType2Comment1),
         new AccountNoValidation(6000,6999,"Handelsbanken", ValidateType2Comment2),
         new AccountNoValidation(9500,9549,"Nordea/Plusgiro", ValidateType2Comment3),
         new AccountNoValidation(9960,9969,"Nordea/Plusgiro", ValidateType2Comment3),
         new AccountNoValidation(8000,8999,"Swedbank", ValidateType2Comment4),
         new AccountNoValidation(9180,9189,"Danske bank", ValidateType2Comment5a),
         new AccountNoValidation(9300,9329,"Sparbanken Finn", ValidateType2Comment5b),
         new AccountNoValidation(9330,9349,"Sparbanken Gripen", ValidateType2Comment5b),
         new AccountNoValidation(9230,9239,"Bank2 (fd SalusAnsvar)", ValidateType1Comment1),
         new AccountNoValidation(1200,1399,"Danske bank", ValidateType1Comment1),
         new AccountNoValidation(9260,9269,"DnB NOR Bank", ValidateType1Comment1),
         new AccountNoValidation(9400,9449,"Forex Bank", ValidateType1Comment1),
         new AccountNoValidation(7000,7999,"Swedbank", ValidateType1Comment1),
         new AccountNoValidation(9050,9059,"Swedbank (fd HSB Bank)", ValidateType1Comment1),
         new AccountNoValidation(9460,9460,"GE Money Bank", ValidateType1Comment1),
         new AccountNoValidation(9270,9279,"ICA Banken AB", ValidateType1Comment1),
         new AccountNoValidation(9170,9179,"IKANO Banken", ValidateType1Comment1),
         new AccountNoValidation(3400,3409,"Länsförsäkringar Bank", ValidateType1Comment1),
         new AccountNoValidation(9060,9069,"Länsförsäkringar Bank", ValidateType1Comment1),
         new AccountNoValidation(1100,1199,"Nordea", ValidateType1Comment1),
         new AccountNoValidation(1400,2099,"Nordea", ValidateType1Comment1),
         new AccountNoValidation(3000,3399,"Nordea", ValidateType1Comment1),
         new AccountNoValidation(3410,3999,"Nordea", ValidateType1Comment1),
         new AccountNoValidation(9280,9289,"Resurs Bank", ValidateType1Comment1),
         new AccountNoValidation(9250,9259,"SBAB", ValidateType1Comment1),
         new AccountNoValidation(5000,5999,"SEB", ValidateType1Comment1),
         new AccountNoValidation(9120,9124,"SEB", ValidateType1Comment1),
         new AccountNoValidation(9130,9149,"SEB", ValidateType1Comment1),
         new AccountNoValidation(9090,9099,"ABN AMBRO BANK", ValidateType1Comment2),
         new AccountNoValidation(9040,9049,"Citibank", ValidateType1Comment2),
         new AccountNoValidation(9190,9199,"DnB NOR Bank", ValidateType1Comment2),
         new AccountNoValidation(2300,2399,"Kaupthing Bank", ValidateType1Comment2),
         new AccountNoValidation(9020,9029,"Länsförsäkringar Bank", ValidateType1Comment2),
         new AccountNoValidation(4000,4999,"Nordea", ValidateType1Comment2),
         new AccountNoValidation(9450,9459,"Sampo Bank", ValidateType1Comment2),
         new AccountNoValidation(9150,9169,"Skandiabanken", ValidateType1Comment2),
         new AccountNoValidation(9200,9209,"Stadshypotek Bank", ValidateType1Comment2)
        };

        /// <summary>
        /// Pairs an inclusive clearing range with a bank name and a validator that takes (clearing,
        /// account) and returns (account, error), where an empty error means valid.
        /// </summary>
        protected class AccountNoValidation
        {
            public AccountNoValidation(int from, int to, string bankName, Func<string, string, (string, string)> method)
            {
                this.From = from;
                this.To = to;
                this.BankName = bankName;
                this.ValidationMethod = method;
            }

            public int From { get; set; }
            public int To { get; set; }
            public string BankName { get; set; }
            public Func<string, string, (string, string)> ValidationMethod { get; set; }
        }

        /// <summary>
        /// Type 1
        /// </summary>
        /// <comment>Clearing + 00 + konto6</comment>
        /// <returns>Korrekt kontonummer och eventuellt felmeddelande</returns>
        public static (string accountNumber, string validationError) ValidateType1Comment1(string clearingno, string accountno)
        {
            // Accounts longer than 7 digits are rejected. Shorter ones are left-padded with zeros
            // to exactly 7, so "123" becomes "0000123".
            if (accountno.Length > 7)
            {
                return (accountno, "Kontonumret skall vara 7 siffror eller mindre.");
            }

            if (accountno.Length < 7)
            {
                accountno = accountno.PadLeft(7, '0');
            }

            // The mod-11 input is the clearing number without its first digit, followed by the
            // first six account digits, and the seventh digit is the check digit. For clearing
            // 5123 and account 0000123 this checks "123000012" against "3".
            return (accountno, chk11(clearingno.Substring(1, 3) + accountno.Substring(0, 6), accountno.Substring(accountno.Length - 1, 1)));
        }

        /// <summary>
        /// Type 1
        /// </summary>
        /// <comment>Clearing + konto6</comment>
        public static (string accountno, string validationError) ValidateType1Comment2(string clearingno, string accountno)
        {
            if (accountno.Length > 7)
            {
                return (accountno, "Kontonumret skall vara 11 siffror eller mindre.");
            }

            if (accountno.Length < 7)
            {
                accountno = accountno.PadLeft(7, '0');
            }

            // Unlike ValidateType1Comment1, the whole clearing number is prefixed, e.g. "9040" +
            // "000012" for account 0000123, checked against "3".
            return (accountno, chk11(clearingno + accountno.Substring(0, 6), accountno.Substring(accountno.Length - 1, 1)));
        }

        /// <summary>
        /// Type 2
        /// </summary>
        /// <comment>10 siffror</comment>
        public static (string accountno, string validationError) ValidateType2Comment1(string clearingno, string accountno)
        {
            // Only exact 10-digit accounts are checked, with no padding.
            if (accountno.Length != 10)
            {
                return (accountno, "Kontonumret skall vara 10 siffror.");
            }

            // Luhn over the first nine digits, compared with the tenth.
            return (accountno, chk10(accountno, accountno.Substring(accountno.Length - 1, 1)));
        }

        /// <summary>
        /// Inclusive at both ends, so IsInRange(7, 8) accepts exactly 7 and 8.
        /// </summary>
        private static bool IsInRange(this int value, int minValue, int maxValue)
        {
            return value >= minValue && value <= maxValue;
        }

        /// <summary>
        /// Type 2
        /// </summary>
        /// <comment>8 eller 9 siffror</comment>
        public static (string accountno, string validationError) ValidateType2Comment2(string clearingno, string accountno)
        {
            if (!accountno.Length.IsInRange(8, 9))
            {
                return (accountno, "Kontonumret skall vara 8 eller 9 siffror.");
            }

            if (accountno.Length < 9)
            {
                // An 8-digit account is padded to 9, e.g. "12345678" to "012345678", so the check
                // below always sees 9 digits.
                accountno = accountno.PadLeft(9, '0');
            }

            if (accountno.Length == 9)
            {
                // Mod-11 over the first eight digits, compared with the ninth.
                return (accountno, chk11(accountno.Substring(0, (accountno.Length - 1)), accountno.Substring(accountno.Length - 1, 1)));
            }
            else
            {
                return (accountno, "");
            }
        }

        /// <summary>
        /// Type 2
        /// </summary>
        /// <comment>3-10 siffror</comment>
        public static (string accountno, string validationError) ValidateType2Comment3(string clearingno, string accountno)
        {
            if (!accountno.Length.IsInRange(3, 10))
            {
                return (accountno, "Plusgironummer skall vara mellan 3 och 10 siffror.");
            }

            // Plusgiro accounts use the Luhn check over every digit but the last.
            return (accountno, chk10(accountno, accountno.Substring(accountno.Length - 1, 1)));
        }

        /// <summary>
        /// Type 2
        /// </summary>
        /// <comment>1-10 siffror</comment>
        public static (string accountno, string validationError) ValidateType2Comment4(string clearingno, string accountno)
        {
            if (!accountno.Length.IsInRange(1, 10))
            {
                return (accountno, "Kontonumret skall vara mellan 1 och 10 siffror.");
            }

            // For a single-digit account chk10 gets an empty prefix, whose Luhn digit is "0", so
            // only "0" passes at length 1.
            var validation = (accountno, chk10(accountno, accountno.Substring(accountno.Length - 1, 1)));

            if (!string.IsNullOrWhiteSpace(validation.Item2))
            {
                // A check-digit failure is replaced with a message asking the user to verify the
                // number, and the original tuple is returned on success.
                return (accountno, "Kontrollera att kontonumret är korrekt.");
            }

            return validation;
        }

        /// <summary>
        /// Type 2
        /// </summary>
        /// <comment>10 siffror</comment>
        public static (string accountno, string validationError) ValidateType2Comment5a(string clearingno, string accountno)
        {
            if (accountno.Length != 10)
            {
                return (accountno, "Kontonumret skall vara 10 siffror.");
            }

            return (accountno, chk10(accountno, accountno.Substring(accountno.Length - 1, 1)));
        }

        /// <summary>
        /// Type 2
        /// </summary>
        /// <comment>8 eller 10 siffror</comment>
        public static (string accountno, string validationError) ValidateType2Comment5b(string clearingno, string accountno)
        {
            // Exactly 8 or 10 digits are accepted, so a 9-digit account is rejected.
            if (!new int[] { 8, 10 }.Contains(accountno.Length))
            {
                return (accountno, "Kontonumret skall vara 8 eller 10 siffror.");
            }

            return (accountno, chk10(accountno, accountno.Substring(accountno.Length - 1, 1)));
        }

        /// <summary>
        /// checkString must already exclude the check digit. GetCheckDigitMod11 returns a single
        /// digit from 0 to 9, so checkAgainst matches only if it is that exact one-character text.
        /// </summary>
        private static string chk11(string checkString, string checkAgainst)
        {
            if (GetCheckDigitMod11(checkString) != checkAgainst)
            {
                return "Felaktig kontrollsiffra i kontonumret.";
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Unlike chk11, checkString includes the check digit and it is removed here. An empty
        /// checkString would make Substring throw, but callers always pass at least one character.
        /// </summary>
        private static string chk10(string checkString, string checkAgainst)
        {
            if (GetCheckDigitMod10(checkString.Substring(0, checkString.Length - 1)) != checkAgainst)
            {
                return "Felaktig kontrollsiffra i kontonumret.";
            }
            else
            {
                return string.Empty;
            }
        }

        private static string GetCheckDigitMod11(string number)
        {
            var sum = 0;
            var digit = number.Length - 1;
            var multiplier = 2;
            while (digit >= 0)
            {
                // int.Parse throws a FormatException on a non-digit character, so letters in the
                // checked digits end in an exception, not an error message.
                sum = sum + (int.Parse(number[digit].ToString()) * multiplier++);

                // Reading digits from the right, the weights run 2, 3, …, 10 and then restart at
                // 1.
                if (multiplier > 10)
                {
                    multiplier = 1;
                }

                digit -= 1;
            }

            var remainder = sum % 11;

            // Remainders 0 and 1 both give check digit 0, and otherwise the digit is 11 minus the
            // remainder (2 to 9). For example, "12" gives 2×2 + 1×3 = 7, remainder 7, check digit
            // 4.
            if (remainder > 1)
            {
                return (11 - remainder).ToString();
            }
            else
            {
                return "0";
            }
        }

        /// <summary>
        /// Luhn method (right to left)
        /// </summary>
        public static string GetCheckDigitMod10(string number)
        {
            // The appended 0 takes the check digit's position, so doubling starts at the digit
            // just left of it.
            number += "0";

            var length = number.Length;
            var parity = length % 2;
            var sum = 0;
            for (var i = length - 1; i >= 0; --i)
            {
                var c = int.Parse(number[i].ToString());
                // Positions with the parity of the length are doubled: every second one,
                // counting left from the digit just before the appended 0.
                if (i % 2 == parity)
                {
                    c *= 2;
                }
                // Subtracting 9 from a doubled value above 9 equals summing its two digits, so 14
                // becomes 5.
                if (c > 9)
                {
                    c -= 9;
                }

                sum += c;
            }
            sum %= 10;
            // Example: "12" becomes "120", the 2 is doubled to 4, plus 1 gives 5, so the check
            // digit is 10 − 5 = 5 and "125" passes.
            return ((sum == 0) ? 0 : 10 - sum).ToString();
        }
    }
}
