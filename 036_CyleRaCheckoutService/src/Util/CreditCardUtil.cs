/*
 * Classifies card numbers. ValidateCard accepts only strings that parse as a long and pass the
 * Luhn mod-10 check; GetCardType then matches a brand prefix and the expected length from a table
 * that GetCreditCardCheckMap builds on first use. GetCreditCardType separately maps a brand name
 * to the same enum. The three lookups are public static delegate fields, so they can be
 * reassigned.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using CyleRa.Checkout.Service.Model;

namespace CyleRa.Checkout.Service.Util
{
    public static class CreditCardUtil
    {
        /// <summary>
        /// Cached by GetCreditCardCheckMap on its first call; setting this field to another map
        /// changes what GetCardType matches.
        /// </summary>
        public static IDictionary<string, CreditCardCheck> CreditCardCheckMap;

        public class CreditCardCheck
        {
            public CreditCardType Type { get; set; }
            public int NumberLength { get; set; }
        }

        public static IDictionary<string, CreditCardCheck> GetCreditCardCheckMap()
        {
            if (CreditCardCheckMap == null)
            {
                IDictionary<string, CreditCardCheck> creditCardTypeName = new ConcurrentDictionary<string, CreditCardCheck>();
                creditCardTypeName.Add("37", new CreditCardCheck(){Type = CreditCardType.Amex, NumberLength = 15});
                creditCardTypeName.Add("34", new CreditCardCheck(){Type = CreditCardType.Amex, NumberLength = 15});
                creditCardTypeName.Add("6011", new CreditCardCheck(){Type = CreditCardType.Discover, NumberLength = 16});
                // JCB prefixes run from 3528 through 3589 and MasterCard prefixes from 51 through
                // 55, since the upper bounds are exclusive. No key is a prefix of another, so
                // GetCardType finds the same match whatever order the keys come in.
                for (int i = 3528; i < 3590; i++)
                    creditCardTypeName.Add(i.ToString(), new CreditCardCheck(){Type = CreditCardType.JCB, NumberLength = 16});
                for (int i = 51; i < 56; i++)
                    creditCardTypeName.Add(i.ToString(), new CreditCardCheck(){Type = CreditCardType.MasterCard, NumberLength = 16});
                creditCardTypeName.Add("4", new CreditCardCheck(){Type = CreditCardType.Visa, NumberLength = 16});
                CreditCardCheckMap = creditCardTypeName;
            }

            return CreditCardCheckMap;
        }

        private static bool ModTenCheckDigit(string cardNumber) {
            if (string.IsNullOrWhiteSpace(cardNumber)) { return false; }

            // Luhn check: digits are read from the right, and every second one is doubled and
            // reduced by 9 when over 9, so 7 doubles to 14 and gives 5. Example: "18" reads as 8 +
            // 2 = 10, which is divisible by 10 and passes.
            int sum = cardNumber.ToCharArray().Reverse().Select(
                (c, i) =>{
                            int d = c - '0'; //converts char to int.
                            if (i % 2 != 0) {   //selects every other element.
                                d *= 2;
                                if (d > 9)
                                    d -= 9; //Digit sum. (10s+=1)+(1s+=0)
                            }
                            return d;
                        }).Sum();

            return ((sum % 10) == 0);
        }
        
        public static Func<string, CreditCardType> GetCreditCardType = type =>
        {
            if (!string.IsNullOrWhiteSpace(type))
            {
                // Trimmed and lowercased first, so " VISA " maps to Visa; blank or unlisted names
                // give Unknown.
                type = type.Trim().ToLower();
                switch (type)
                {
                    case "visa":
                        return CreditCardType.Visa;
                    case "mastercard":
                        return CreditCardType.MasterCard;
                    case "discover":
                        return CreditCardType.Discover;
                    case "amex":
                    case "american express":
                    case "americanexpress":
                        return CreditCardType.Amex;
                    case "jcb":
                        return CreditCardType.JCB;
                }
            }

            return CreditCardType.Unknown;
        };


        public static Func<string, CreditCardType> GetCardType = cardNumber =>
        {
            IDictionary<string, CreditCardCheck> creditCardCheckMap = GetCreditCardCheckMap();

            foreach (string checkKey in creditCardCheckMap.Keys)
            {
                if (cardNumber.StartsWith(checkKey, StringComparison.Ordinal))
                {
                    var result = creditCardCheckMap[checkKey];
                    // A prefix match with the wrong length yields InvalidLength rather than
                    // Unknown, for example a 15-digit number starting with 4.
                    return result.NumberLength == cardNumber.Length ? result.Type : CreditCardType.InvalidLength;
                }
            }
            return CreditCardType.Unknown;

        };

        public static Func<string, CreditCardType> ValidateCard = cardNumber =>
        {
            long x;
            if (!long.TryParse(cardNumber, out x))
                return CreditCardType.Unknown; //Rejects all symbols.
            
            if (!ModTenCheckDigit(cardNumber))
                return CreditCardType.Unknown;
            
            return GetCardType(cardNumber);
        };
    }
}
