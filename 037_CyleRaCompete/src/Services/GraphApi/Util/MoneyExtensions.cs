/*
 * Renders Money as a currency symbol followed by the amount.
 */
using Golf.Abstractions.Models.Money;

namespace CyleRa.Compete.Services.GraphApi.Util
{
    public static class MoneyExtensions
    {
        public static string GetStringValue(this Money money)
        {
            string currencyCode = GetCurrencySymbol(money.CurrencyCode);
            // The N2 format gives two decimals with group separators in the current culture; for
            // example, USD 1234.5 becomes "$1,234.50" under en-US.
            string value = $"{currencyCode}{money.Amount:N2}";
            return value;
        }

        /// <summary>
        /// AUD, CAD and USD all map to "$", so the symbol alone does not identify the currency;
        /// unlisted codes add no symbol.
        /// </summary>
        public static string GetCurrencySymbol(this CurrencyCode currencyCode)
        {
            switch (currencyCode)
            {
                case CurrencyCode.AUD:
                    return "$";

                case CurrencyCode.CAD:
                    return "$";

                case CurrencyCode.EUR:
                    return "€";

                case CurrencyCode.GBP:
                    return "£";

                case CurrencyCode.USD:
                    return "$";

                default:
                    return string.Empty;
            }
        }
    }
}
