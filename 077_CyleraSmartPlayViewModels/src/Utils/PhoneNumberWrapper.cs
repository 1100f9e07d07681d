/*
 * Phone number helpers that format digits for display by length, strip non-digits, and check
 * validity either by a ten-digit minimum or through a shared PhoneNumberValidator. Formatting and
 * the simple check work on digits only, so punctuation in the input is ignored.
 */
using CyleRa.Mobile.Validation.Data;
using CyleRa.Mobile.Validation.Data.Validators;
using System.Text.RegularExpressions;

namespace Cylera.Smart.Play.ViewModels.Utils
{
    public static class PhoneNumberWrapper
    {
        /// <summary>
        /// Created on first use by ValidatePhoneNumber2 and reused afterwards.
        /// </summary>
        static PhoneNumberValidator phoneNumberValidator;
        public static string FormatPhoneNumber(this string phoneNumber)
        {
            // Null, empty or whitespace-only input comes back unchanged.
            if (string.IsNullOrWhiteSpace(phoneNumber))
            {
                return phoneNumber;
            }

            phoneNumber = new Regex(@"\D").Replace(phoneNumber, string.Empty);

            // 4 to 6 digits: "55512" becomes "555-12".
            if (phoneNumber.Length > 3 & phoneNumber.Length < 7)
            {
                phoneNumber = string.Format("{0}-{1}", phoneNumber.Substring(0, 3),
                           phoneNumber.Substring(3, phoneNumber.Length - 3));
                return phoneNumber;
            }
            else if (phoneNumber.Length > 6 & phoneNumber.Length < 11)
            {
                // 7 to 10 digits: "5551234567" becomes "(555) 123-4567", and 7 digits give "(555)
                // 123-4".
                phoneNumber = string.Format("({0}) {1}-{2}", phoneNumber.Substring(0, 3),
                    phoneNumber.Substring(3, 3), phoneNumber.Substring(6));
                return phoneNumber;
            }
            else if (phoneNumber.Length > 10 & phoneNumber.Length < 14)
            {
                // 11 to 13 digits: the leading 1 to 3 digits become a country code, leaving ten.
                // Example: "15551234567" becomes "+1 (555) 123-4567".
                var i = 0;
                switch (phoneNumber.Length)
                {
                    case 11:
                        i = 1;
                        break;
                    case 12:
                        i = 2;
                        break;
                    case 13:
                        i = 3;
                        break;
                    default:
                        i = 1;
                        break;


                }
                phoneNumber = string.Format("+{0} ({1}) {2}-{3}", phoneNumber.Substring(0, i), phoneNumber.Substring(i, 3), phoneNumber.Substring(i + 3, 3),
                    phoneNumber.Substring(i + 6));
                return phoneNumber;
            }


            // 1 to 3 digits, or 14 or more, come back as bare digits with punctuation removed.
            return phoneNumber;
        }
        public static string RemoveSpecialCharacters(this string phoneNumber)
        {
            phoneNumber = new Regex(@"\D").Replace(phoneNumber, string.Empty);
            return phoneNumber;
        }
        public static bool ValidatePhoneNumber(this string phoneNumber)
        {

            phoneNumber = RemoveSpecialCharacters(phoneNumber);
            // Ten or more digits pass, with no upper limit: "+1 (555) 123-4567" has 11 and passes.
            if (phoneNumber.Length < 10)
            {
                return false;
            }

            return true;
        }

        public static bool ValidatePhoneNumber2(this string phoneNumber)
        {
            phoneNumberValidator = phoneNumberValidator ?? new PhoneNumberValidator();
            var errors = phoneNumberValidator.ValidateValue(phoneNumber);
            // True only when the validator reports no reason.
            return errors == ValidationReason.None;
        }
    }
}
