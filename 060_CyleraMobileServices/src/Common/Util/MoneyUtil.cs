namespace Cylera.Mobile.Services.Common.Util
{
	using System;
	using System.Globalization;
	using System.Linq;

	/// <summary>
	/// Money as text with its currency's symbol.
	/// </summary>
	public static class MoneyUtil
	{
		/// <summary>
		/// The amount in its currency's format, e.g. "$10.00" for USD; an English-speaking region's
		/// format is preferred. An unknown code is written before the plain amount.
		/// </summary>
		public static string GetCurrencySymbolMoney(string currencyCode, decimal amount)
		{
			var culture = string.IsNullOrWhiteSpace(currencyCode) ? null : CultureInfo.GetCultures(CultureTypes.SpecificCultures)
				.Where(c => !string.IsNullOrEmpty(c.Name) && c.Name.Contains('-') && string.Equals(new RegionInfo(c.Name).ISOCurrencySymbol, currencyCode, StringComparison.OrdinalIgnoreCase))
				.OrderBy(c => c.TwoLetterISOLanguageName == "en" ? 0 : 1)
				.FirstOrDefault();
			if (culture == null)
			{
				return $"{currencyCode} {amount.ToString("N2", CultureInfo.InvariantCulture)}".Trim();
			}

			return amount.ToString("C2", culture);
		}
	}
}
