using Cylera.Mobile.TeetimesResult.ViewModels;

namespace Cylera.Currency
{
    /// <summary>
    /// Money as text: its full formatted string, its symbol and its whole part (064's Money does the
    /// work by its culture).
    /// </summary>
    public static class MoneyUtil
    {
        public static string FormatedString(Money money)
        {
            return money?.ToString() ?? string.Empty;
        }

        public static string GetCurrencySymbol(Money money)
        {
            return money?.CurrencySymbol ?? string.Empty;
        }

        public static bool IsSymbolOrientedToRight(Money money)
        {
            return money.IsSymbolOrientedToRight();
        }

        public static decimal GetMainCurrencyValue(Money money)
        {
            return money.GetMainCurrencyValue();
        }
    }
}
