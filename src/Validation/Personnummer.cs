/*
 * Parses a Swedish personal, coordination or organisation number, written with or without the
 * century and separator, and exposes its parts, derived flags and a formatter. All parsing happens
 * in the constructor, which Parse and Valid wrap. The constructor matches the pattern, fills in a
 * missing century, handles a raised day, checks the date and verifies the final digit with a Luhn
 * sum, throwing PersonnummerException on any failure. Options decides whether raised days and
 * impossible dates are accepted; when no options are given, both are allowed.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace CyneLix.RestModels.Validation
{
    public class Personnummer
    {
        /// <summary>
        /// Groups: 1 optional century, 2 year, 3 month, 4 day, 5 optional '+', '-' or whitespace
        /// separator, 6 three digits other than 000, 7 control digit.
        /// </summary>
        static readonly Regex regex = new Regex(@"^(\d{2}){0,1}(\d{2})(\d{2})(\d{2})([\+\-\s]?)((?!000)\d{3})(\d)$");

        public string Century { get; }
        public string FullYear { get; }
        public string Year { get; }
        public string Month { get; }
        public string Day { get; }
        public string Numbers { get; }
        public string ControlNumber { get; }

        private readonly int realDay;

        public bool IsCoordinationNumber { get; }
        public bool IsOrganisationNumber { get; }

        public bool IsFemale { get; }
        public bool IsMale { get; }

        /// <summary>
        /// Counts whole calendar years from FullYear only and ignores month and day.
        /// </summary>
        public int Age { 
            get {
                return DateTime.Now.Year - int.Parse(FullYear);
            }
        }

        /// <summary>
        /// Short form uses "+" once the person is 100 or older, so Parse of the short form can
        /// recover the century; organisation numbers, which have no birth date, always use "-".
        /// </summary>
        public string Separator
        {
            get
            {
                if (IsOrganisationNumber || Age < 100)
                {
                    return "-";
                }

                return "+";
            }
        }

        public Personnummer(string ssn, Options? Options = null)
        {
            // A null Options means both coordination and organisation numbers are allowed.
            Options options = (Options != null ? Options : new Options() { AllowCoordinationNumber = true, AllowOrganisationNumber = true }).Value;

            try
            {
                var matches = regex.Matches(ssn);

                // A null input throws inside Matches and a non-matching input throws here. Both
                // come out as PersonnummerException.
                if (matches.Count < 1 || matches[0].Groups.Count < 7) throw new Exception();
            }
            catch (Exception)
            {
                throw new PersonnummerException("Misslyckades att tolka personnumret. Felaktig inmatning.");
            }

            var groups = regex.Matches(ssn)[0].Groups;

            var extractedCentury = string.Empty;

            var extractedYear = groups[2].Value;

            if (!string.IsNullOrEmpty(groups[1].Value))
            {
                extractedCentury = groups[1].Value;
            } else
            {
                // Without a century, it is taken from the current year minus the two-digit year,
                // and a '+' separator goes back 100 more. For example, in 2030 year 85 gives 1945,
                // so "19"; with '+' it gives 1845, so "18".
                int century = DateTime.Now.Year - int.Parse(extractedYear);

                if (groups[5].Value == "+")
                {
                    century -= 100;
                }

                extractedCentury = century.ToString().Substring(0, 2);
            }

            int extractedDay = int.Parse(groups[4].Value);

            // When coordination numbers are allowed, a day above 60 marks one, and 60 is
            // subtracted for the date check (63 becomes 3, while Day keeps 63). When they are not
            // allowed, such a day is rejected unless organisation numbers are allowed.
            if (options.AllowCoordinationNumber)
            {
                IsCoordinationNumber = extractedDay > 60;
                extractedDay = IsCoordinationNumber ? (extractedDay - 60) : extractedDay;
            }
            else if (!options.AllowOrganisationNumber && extractedDay > 60)
            {
                throw new PersonnummerException("Ogiltigt personnummer.");
            }

            realDay = extractedDay;

            Century = extractedCentury;
            Year = extractedYear;
            FullYear = extractedCentury + extractedYear;

            Month = groups[3].Value;

            Day = groups[4].Value;

            Numbers = groups[6].Value + groups[7].Value;

            ControlNumber = groups[7].Value;

            // Numbers[2] is the last of the three digits before the control digit. An odd digit
            // means male.
            IsMale = int.Parse(Numbers[2].ToString()) % 2 == 1;
            IsFemale = !IsMale;

            // fulhack för att testa valid datum
            if (!DateTime.TryParse(String.Format("{0}-{1:00}-{2:00}", FullYear, Month, realDay), out _))
            {
                // Digits that do not form a real date are accepted only as an organisation number,
                // and only when AllowOrganisationNumber is set.
                if (!options.AllowOrganisationNumber)
                {
                    throw new PersonnummerException("Ogiltigt personnummer.");
                }

                IsOrganisationNumber = true;
            }

            // kontrollera sista numret
            if (Luhn(Year + Month + Day + groups[6].Value) != int.Parse(ControlNumber))
                throw new PersonnummerException($"Ogiltigt {(IsOrganisationNumber ? "organisations" : "person")}nummer.");
        }

        /// <summary>
        /// With Year 12, Month 12, Day 12 and Numbers 1212, the default gives "121212-1212" when
        /// Age is under 100, and showSeparator false gives "1212121212".
        /// </summary>
        public string Format(bool longFormat = false, bool showSeparator = true)
        {
            return (longFormat ? FullYear : Year) + Month + Day + (showSeparator ? Separator : "") + Numbers;
        }

        public static Personnummer Parse(string ssn, Options? options = null)
        {
            return new Personnummer(ssn, options);
        }

        /// <summary>
        /// Uses the default options, so coordination and organisation numbers both pass. Only
        /// PersonnummerException is caught.
        /// </summary>
        public static bool Valid(string ssn)
        {
            try
            {
                Parse(ssn);
                return true;
            }
            catch(PersonnummerException)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the check digit for the nine digits of year, month, entered day and the
        /// three-digit group. The constructor compares it with the control digit.
        /// </summary>
        private static int Luhn(string value)
        {
            // Subtracting 48, the character code of '0', turns each character into its digit
            // value.
            int[] digits = value.ToCharArray().Select(d => d - 48).ToArray();
            var totalSumOfDigits = 0;

            for (int i = 0; i < digits.Length; i++)
            {
                var digit = digits[i];

                // Weights alternate 2, 1, 2, … starting from the first digit. A doubled digit
                // above 9 loses 9, so 7 doubles to 14 and becomes 5.
                digit *= 2 - (i % 2);

                if (digit > 9)
                {
                    digit -= 9;
                }

                totalSumOfDigits += digit;
            }

            // Gives the distance up to the next multiple of ten: a sum of 43 gives 50 - 43 = 7,
            // and a sum of 40 gives 0.
            return (int)(Math.Ceiling(totalSumOfDigits / 10D) * 10) - totalSumOfDigits;
        }

        public struct Options
        {
            public bool AllowCoordinationNumber { get; set; }
            public bool AllowOrganisationNumber { get; set; }
        }
    }

    public class PersonnummerException : Exception
    {
        internal PersonnummerException(string message) : base(message) { }
    }
}
