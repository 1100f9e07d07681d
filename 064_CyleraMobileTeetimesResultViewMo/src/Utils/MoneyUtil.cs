using System.Linq;

namespace Cylera.Mobile.TeetimesResult.ViewModels.Utils
{
    public static class MoneyUtil
    {
        private const string SuperscriptDigits = "⁰¹²³⁴⁵⁶⁷⁸⁹";

        /// <summary>
        /// The amount with its currency symbol and the cents in superscript digits, e.g. "$45⁵⁰";
        /// with hideZeroCents a whole amount shows no cents ("$45").
        /// </summary>
        public static string ToSuperscriptString(this Money money, bool hideZeroCents = false)
        {
            if (money == null)
            {
                return string.Empty;
            }

            var main = money.GetMainCurrencyValue();
            var cents = money.GetFractionalCurrencyValue();
            var text = $"{main:0}";
            if (cents > 0 || !hideZeroCents)
            {
                text += new string($"{cents:00}".Select(c => SuperscriptDigits[c - '0']).ToArray());
            }

            return money.IsSymbolOrientedToRight() ? text + money.CurrencySymbol : money.CurrencySymbol + text;
        }
    }
}
