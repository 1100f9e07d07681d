/*
 * Money formatting helpers. Format delegates to MoneyUtil.GetCurrencySymbolMoney and can be
 * reassigned. RemoveCAFromCADCurrency lowercases a CAD amount and deletes every "ca", so
 * "CA$10.00" becomes "$10.00".
 */
using System;
using Cylera.Mobile.Services.Common.Util;

namespace CyleRa.Checkout.Service.Util
{
    public static class FormatMoneyUtil
    {
        public static string RemoveCAFromCADCurrency(string currencyCode, string formattedAmount)
        {
            if (!string.IsNullOrWhiteSpace(currencyCode) && !string.IsNullOrWhiteSpace(formattedAmount) && currencyCode.ToUpper().Equals("CAD"))
            {
                formattedAmount = formattedAmount.ToLower().Replace("ca", string.Empty);
            }

            return formattedAmount;
        }
        
        public static Func<string, decimal, string> Format = MoneyUtil.GetCurrencySymbolMoney;
    }
}
