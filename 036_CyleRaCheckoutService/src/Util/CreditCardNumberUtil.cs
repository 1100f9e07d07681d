/*
 * Works on card numbers, including partial ones. It strips whitespace and guesses the brand from
 * the leading digits while the number is still short. Complete numbers go to
 * CreditCardUtil.ValidateCard. It also checks an expiry month and two-digit year against a
 * reference date and builds masked display strings from the last four digits. The prefix and
 * length checks expect a non-null string.
 */
using System;
using System.Text.RegularExpressions;
using CyleRa.Checkout.Service.Model;

namespace CyleRa.Checkout.Service.Util
{
    public class CreditCardNumberUtil
    {
        public string StripSpaces(string s)
        {
            // Removes every whitespace run, so "4111 1111" becomes "41111111"; null becomes an
            // empty string.
            return s == null ? "" : Regex.Replace(s, @"\s+", string.Empty);
        }

        public bool IsStartingVisaNumber(string number)
        {
            return number.StartsWith("4", StringComparison.Ordinal);
        }
        
        public bool IsStartingMastercardNumber(string number)
        {
            return number.StartsWith("5", StringComparison.Ordinal);
        }
        
        public bool IsStartingDiscoverNumber(string number)
        {
            return number.StartsWith("6", StringComparison.Ordinal);
        }
        
        public bool IsStartingAmexNumber(string number)
        {
            return number.StartsWith("34", StringComparison.Ordinal) || number.StartsWith("37", StringComparison.Ordinal);
        }

        public bool IsNumberLengthValid(string number)
        {
            int length = number.Length;
            return 13 <= length && length <= 19;
        }

        public CreditCardType EstimateCardType(string creditCardNumber) 
        {
            // Amex numbers are expected to have 15 digits and the others 16; below that length the
            // brand is guessed from the prefix alone. Example: "4111" is shorter than 16 and
            // returns Visa at once, while a full 16-digit number goes through the Luhn and prefix
            // checks and may come back Unknown or InvalidLength.
            int minimumCreditCardNumberLength = IsStartingAmexNumber(creditCardNumber)
                ? 15
                : 16;
            
            int currentCreditCardNumberLength = creditCardNumber.Length;

            if (currentCreditCardNumberLength < minimumCreditCardNumberLength)
            {
                if (IsStartingVisaNumber(creditCardNumber))
                    return CreditCardType.Visa;

                if (IsStartingMastercardNumber(creditCardNumber))
                    return CreditCardType.MasterCard;

                if (IsStartingDiscoverNumber(creditCardNumber))
                    return CreditCardType.Discover;

                if (IsStartingAmexNumber(creditCardNumber))
                    return CreditCardType.Amex;
            }

            return CreditCardUtil.ValidateCard(creditCardNumber);
        }

        public bool IsMonthYearValid(int month, int twoDigitYear)
        {
            return IsMonthYearValid(month, twoDigitYear, DateTime.Now);
        }
        
        /// <summary>
        /// Package-access-only for readily testing using a fake date
        /// </summary>
        internal bool IsMonthYearValid(int expireMonth, int twoDigitYear, DateTime referenceDate)
        {
            if (expireMonth < 1 || 12 < expireMonth)
            {
                return false;
            }

            int year = referenceDate.Year;
            // Takes the last two digits of the year, so 2024 gives 24.
            int currentTwoDigitYear = int.Parse(year.ToString().Substring(2));
            // Any later two-digit year counts as valid. Example with a reference date of March
            // 2024: (3, 24) and (1, 25) are valid, while (2, 24) and (12, 23) are not.
            if (twoDigitYear > currentTwoDigitYear)
            {
                return true;
            }

            if (twoDigitYear == currentTwoDigitYear)
            {
                // A card stays valid through its whole expiry month.
                if (referenceDate.Month <= expireMonth)
                {
                    return true;
                }
            }
            else
            {
                // rollover cards: late in a century, years below 10
                // belong to the next century
                // for all other cases, if the year is before the current year,
                // it is considered expired
                if (90 < currentTwoDigitYear && twoDigitYear < 10)
                {
                    return true;
                }
            }

            return false;
        }

        public string ObscuredNumber(string lastFour, string cardType)
        {
            CreditCardType creditCardType = CreditCardUtil.GetCreditCardType(cardType);
            return ObscureNumber(lastFour, creditCardType);
        }

        public string ObscureNumber(string lastFour, CreditCardType cardType)
        {
            switch (cardType)
            {
                case CreditCardType.Visa:
                case CreditCardType.Discover:
                case CreditCardType.MasterCard:
                    // Visa, Discover and MasterCard mask as 4-4-4-4. Amex masks as 4-6-5, with the
                    // last four digits in the final group. Other types, such as JCB or Unknown,
                    // get a short prefix.
                    return "**** **** **** " + lastFour;
                case CreditCardType.Amex:
                    return "**** ****** *" + lastFour;
                default:
                    return "xxx-" + lastFour;
            }
        }
    }
}
