/*
 * Holds a decimal amount with a currency code, and turns the code into formatting data. Setting
 * CurrencyCode picks one CultureInfo for the code, maps that culture's name to a region name and
 * builds a RegionInfo from it. ToString formats with the culture, while CurrencySymbol,
 * ISOCurrencySymbol and IsUSDCurrency read the RegionInfo, so a code must be assigned before those
 * members are used. The Money-with-Money arithmetic operators build a new Money with the left
 * code; when an operand is null, the codes differ or the divisor is zero, they hand back an
 * operand unchanged. Ordering comparisons look only at amounts and read null as zero, while ==
 * between two Money objects also requires equal codes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Cylera.Mobile.TeetimesResult.ViewModels
{
	/// <summary>
	/// Implements both IComparer&lt;Money&gt; and the non-generic IComparable, and both route to
	/// the same amount-only comparison, so sorting ignores currency codes.
	/// </summary>
	public class Money:IComparer<Money>, IComparable
	{
		// decimal has 28 significant digits
		// 79,228,162,514,264,337,593,543,950,335

		private CultureInfo cultureInfo;
		/// <summary>
		/// regionInfo and cultureInfo are assigned only together, in the CurrencyCode setter; after
		/// the parameterless constructor both stay null.
		/// </summary>
		private RegionInfo regionInfo;
		private decimal value;
		/// <summary>
		/// Keeps the code exactly as given, even one with no case in the lookup, while cultureInfo
		/// and regionInfo then hold en-US and US.
		/// </summary>
		private string currencyCode;

		/// <summary>
		/// Assigns through the CurrencyCode property rather than the field, so the culture and
		/// region lookups run here.
		/// </summary>
		public Money(decimal v, string code)
		{
			this.value = v;
			this.CurrencyCode = code;
		}

		/// <summary>
		/// An empty code matches no case in the lookup, so this amount formats with en-US and
		/// IsUSDCurrency returns true.
		/// </summary>
		public Money(decimal v)
		{
			this.value = v;
			this.CurrencyCode = "";
		}

		/// <summary>
		/// Leaves every field at its default: Value is 0, CurrencyCode and Culture are null, and
		/// the symbol properties and ToString throw NullReferenceException until CurrencyCode is
		/// assigned.
		/// </summary>
		public Money()
		{

		}


		/// <summary>
		/// Returns a CultureInfo chosen as one representative culture per currency code, not a
		/// symbol. Matching is exact and case-sensitive; any other code, the empty string or null
		/// falls to en-US. Each call creates a fresh CultureInfo, which ToString later changes, so
		/// instances do not share number formats.
		/// </summary>
		private CultureInfo GetSymbolFromCurrencyCode(string code)
		{
			switch (code)
			{
				case "AED": return new CultureInfo("ar-AE");
				case "AFN": return new CultureInfo("prs-AF");
				case "ALL": return new CultureInfo("sq-AL");
				case "AMD": return new CultureInfo("hy-AM");
				case "ARS": return new CultureInfo("es-AR");
				case "AUD": return new CultureInfo("en-AU");
				case "AZN": return new CultureInfo("az-Cyrl-AZ");
				case "BAM": return new CultureInfo("bs-Cyrl-BA");
				case "BDT": return new CultureInfo("bn-BD");
				case "BGN": return new CultureInfo("bg-BG");
				case "BHD": return new CultureInfo("ar-BH");
				case "BND": return new CultureInfo("ms-BN");
				case "BOB": return new CultureInfo("es-BO");
				case "BRL": return new CultureInfo("pt-BR");
				case "BWP": return new CultureInfo("tn-BW");
				case "BYR": return new CultureInfo("be-BY");
				case "BZD": return new CultureInfo("en-BZ");
				case "CAD": return new CultureInfo("en-CA");
				case "CHF": return new CultureInfo("de-LI");
				case "CLP": return new CultureInfo("es-CL");
				case "CNY": return new CultureInfo("mn-Mong-CN");
				case "COP": return new CultureInfo("es-CO");
				case "CRC": return new CultureInfo("es-CR");
				case "CZK": return new CultureInfo("cs-CZ");
				case "DKK": return new CultureInfo("kl-GL");
				case "DOP": return new CultureInfo("es-DO");
				case "DZD": return new CultureInfo("ar-DZ");
				case "EGP": return new CultureInfo("ar-EG");
				case "ERN": return new CultureInfo("ti-ER");
				case "ETB": return new CultureInfo("am-ET");
				case "EUR": return new CultureInfo("es-ES");
				case "GBP": return new CultureInfo("en-GB");
				case "GEL": return new CultureInfo("ka-GE");
				case "GTQ": return new CultureInfo("es-GT");
				case "HKD": return new CultureInfo("zh-HK");
				case "HNL": return new CultureInfo("es-HN");
				case "HRK": return new CultureInfo("hr-HR");
				case "HUF": return new CultureInfo("hu-HU");
				case "IDR": return new CultureInfo("id-ID");
				case "ILS": return new CultureInfo("he-IL");
				case "INR": return new CultureInfo("en-IN");
				case "IQD": return new CultureInfo("ar-IQ");
				case "IRR": return new CultureInfo("fa-IR");
				case "ISK": return new CultureInfo("is-IS");
				case "JMD": return new CultureInfo("en-JM");
				case "JOD": return new CultureInfo("ar-JO");
				case "JPY": return new CultureInfo("ja-JP");
				case "KES": return new CultureInfo("sw-KE");
				case "KGS": return new CultureInfo("ky-KG");
				case "KHR": return new CultureInfo("km-KH");
				case "KRW": return new CultureInfo("ko-KR");
				case "KWD": return new CultureInfo("ar-KW");
				case "KZT": return new CultureInfo("kk-KZ");
				case "LAK": return new CultureInfo("lo-LA");
				case "LBP": return new CultureInfo("ar-LB");
				case "LKR": return new CultureInfo("ta-LK");
				case "LYD": return new CultureInfo("ar-LY");
				case "MAD": return new CultureInfo("ar-MA");
				case "MKD": return new CultureInfo("mk-MK");
				case "MNT": return new CultureInfo("mn-MN");
				case "MOP": return new CultureInfo("zh-MO");
				case "MVR": return new CultureInfo("dv-MV");
				case "MXN": return new CultureInfo("es-MX");
				case "MYR": return new CultureInfo("en-MY");
				case "NGN": return new CultureInfo("ig-NG");
				case "NIO": return new CultureInfo("es-NI");
				case "NOK": return new CultureInfo("sma-NO");
				case "NPR": return new CultureInfo("ne-NP");
				case "NZD": return new CultureInfo("en-NZ");
				case "OMR": return new CultureInfo("ar-OM");
				case "PAB": return new CultureInfo("es-PA");
				case "PEN": return new CultureInfo("es-PE");
				case "PHP": return new CultureInfo("en-PH");
				case "PKR": return new CultureInfo("sd-Arab-PK");
				case "PLN": return new CultureInfo("pl-PL");
				case "PYG": return new CultureInfo("es-PY");
				case "QAR": return new CultureInfo("ar-QA");
				case "RON": return new CultureInfo("ro-RO");
				case "RSD": return new CultureInfo("sr-Cyrl-RS");
				case "RUB": return new CultureInfo("sah-RU");
				case "RWF": return new CultureInfo("rw-RW");
				case "SAR": return new CultureInfo("ar-SA");
				case "SEK": return new CultureInfo("sma-SE");
				case "SGD": return new CultureInfo("en-SG");
				case "SYP": return new CultureInfo("ar-SY");
				case "THB": return new CultureInfo("th-TH");
				case "TJS": return new CultureInfo("tg-Cyrl-TJ");
				case "TMT": return new CultureInfo("tk-TM");
				case "TND": return new CultureInfo("ar-TN");
				case "TRY": return new CultureInfo("tr-TR");
				case "TTD": return new CultureInfo("en-TT");
				case "TWD": return new CultureInfo("zh-TW");
				case "UAH": return new CultureInfo("uk-UA");
				case "USD": return new CultureInfo("es-US");
				case "UYU": return new CultureInfo("es-UY");
				case "UZS": return new CultureInfo("uz-Cyrl-UZ");
				case "VEF": return new CultureInfo("es-VE");
				case "VND": return new CultureInfo("vi-VN");
				case "XCD": return new CultureInfo("en-029");
				case "XOF": return new CultureInfo("ff-Latn-SN");
				case "YER": return new CultureInfo("ar-YE");
				case "ZAR": return new CultureInfo("en-ZA");
				// Null also lands here, because a switch on a null string matches none of the case
				// labels.
				default: return new CultureInfo("en-US");
			}
		}

		/// <summary>
		/// The null-conditional returns null instead of throwing when no code has been set;
		/// otherwise it returns the culture name, e.g. "es-US" for USD.
		/// </summary>
		public string Culture
		{
			get
			{
				return this.cultureInfo?.Name;
			}
		}

		public string CurrencyCode
		{
			get
			{
				return this.currencyCode;
			}
			// Order matters: the culture must be resolved before its Name can be mapped to a
			// region. Example: "EUR" gives es-ES, its name maps to "ES", and RegionInfo("ES") then
			// supplies the symbol and ISO code. The code itself is stored last, unchanged.
			set
			{
				this.cultureInfo = this.GetSymbolFromCurrencyCode(value);
				this.regionInfo = new RegionInfo(this.GetTwoLetterISORegionNameByCultureInfoName(cultureInfo.Name));
				this.currencyCode = value;
			}
			
		}

		public decimal Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
			}
		}

		/// <summary>
		/// Reads the region's symbol, not the NumberFormat.CurrencySymbol of cultureInfo that
		/// ToString uses; assignments are discarded.
		/// </summary>
		public String CurrencySymbol
		{
			get
			{
				return this.regionInfo.CurrencySymbol;
			}
			set
			{

			}
		}

		/// <summary>
		/// Checks the resolved region, not the stored code. An empty or unknown code resolves to US
		/// and so also counts as USD. The comparison ignores case.
		/// </summary>
		public bool IsUSDCurrency
		{
			get
			{
				return this.regionInfo.ISOCurrencySymbol.Equals("USD", StringComparison.OrdinalIgnoreCase);
			}
			set
			{

			}
		}

		/// <summary>
		/// For a code with no case in the lookup this differs from CurrencyCode: "XYZ" is stored,
		/// but the US region reports "USD".
		/// </summary>
		public String ISOCurrencySymbol
		{
			get
			{
				return this.regionInfo.ISOCurrencySymbol;
			}
			set
			{

			}
		}

		/// <summary>
		/// Overrides object.ToString, so it also runs through object, for example in string
		/// interpolation.
		/// </summary>
		public override String ToString()
		{
			// In .NET, pattern 0 places the symbol directly before a positive number and wraps a
			// negative amount in parentheses instead of using a minus sign. Both writes persist on
			// this instance's cultureInfo.
			cultureInfo.NumberFormat.CurrencyPositivePattern = 0; // remove space between symbol and number 
			cultureInfo.NumberFormat.CurrencyNegativePattern = 0;
			// "C" rounds to the culture's currency decimal digits, e.g. 1234.567 with en-US gives
			// "$1,234.57".
			return Value.ToString("C", cultureInfo);
		}


		/// <summary>
		/// Math.Floor rounds toward negative infinity, so -1.25 gives -2, not -1.
		/// </summary>
		public decimal GetMainCurrencyValue()
		{
			return Math.Floor(Value);
		}

		public int GetFractionalCurrencyValue()
		{
			// Takes the part above the floor, scales it by 10^2 and truncates with the int cast.
			// For 12.345: 0.345 * 100 = 34.5, which becomes 34. For -1.25 the floor is -2, so the
			// result is 75.
			return (int)((Value - GetMainCurrencyValue()) * (decimal)Math.Pow(10, 2)); // hard data, we don't have number of decimals nowhere
		}

		public bool IsSymbolOrientedToRight()
		{
			// ToString formats with cultureInfo's symbol while CurrencySymbol comes from
			// regionInfo, so the two can differ and IndexOf then returns -1.
			var string_pos = ToString().IndexOf(CurrencySymbol);

			// Any position other than 0 counts as right-oriented. That includes -1 when the symbol
			// is not found, and 1 for a negative amount, whose pattern 0 output opens with a
			// parenthesis.
			return string_pos != 0; // not left orientation
		}

		/// <summary>
		/// Maps a culture name to the region name passed to RegionInfo; within this class only the
		/// CurrencyCode setter calls it. Matching is exact and case-sensitive, and any name without
		/// a case here, null included, returns "US". Several cultures share a region, e.g. ca-ES,
		/// eu-ES and gl-ES all give "ES".
		/// </summary>
		public String GetTwoLetterISORegionNameByCultureInfoName(String cultureInfoName)
		{

			switch (cultureInfoName)
			{
				case "af-ZA": return "ZA";
				case "am-ET": return "ET";
				case "ar-AE": return "AE";
				case "ar-BH": return "BH";
				case "ar-DZ": return "DZ";
				case "ar-EG": return "EG";
				case "ar-IQ": return "IQ";
				case "ar-JO": return "JO";
				case "ar-KW": return "KW";
				case "ar-LB": return "LB";
				case "ar-LY": return "LY";
				case "ar-MA": return "MA";
				case "arn-CL": return "CL";
				case "ar-OM": return "OM";
				case "ar-QA": return "QA";
				case "ar-SA": return "SA";
				case "ar-SY": return "SY";
				case "ar-TN": return "TN";
				case "ar-YE": return "YE";
				case "as-IN": return "IN";
				case "az-Cyrl-AZ": return "AZ";
				case "az-Latn-AZ": return "AZ";
				case "ba-RU": return "RU";
				case "be-BY": return "BY";
				case "bg-BG": return "BG";
				case "bn-BD": return "BD";
				case "bn-IN": return "IN";
				case "bo-CN": return "CN";
				case "br-FR": return "FR";
				case "bs-Cyrl-BA": return "BA";
				case "bs-Latn-BA": return "BA";
				case "ca-ES": return "ES";
				case "ca-ES-valencia": return "ES";
				case "chr-Cher-US": return "US";
				case "co-FR": return "FR";
				case "cs-CZ": return "CZ";
				case "cy-GB": return "GB";
				case "da-DK": return "DK";
				case "de-AT": return "AT";
				case "de-CH": return "CH";
				case "de-DE": return "DE";
				case "de-LI": return "LI";
				case "de-LU": return "LU";
				case "dsb-DE": return "DE";
				case "dv-MV": return "MV";
				case "el-GR": return "GR";
				case "en-029": return "029";
				case "en-AU": return "AU";
				case "en-BZ": return "BZ";
				case "en-CA": return "CA";
				case "en-GB": return "GB";
				case "en-HK": return "HK";
				case "en-IE": return "IE";
				case "en-IN": return "IN";
				case "en-JM": return "JM";
				case "en-MY": return "MY";
				case "en-NZ": return "NZ";
				case "en-PH": return "PH";
				case "en-SG": return "SG";
				case "en-TT": return "TT";
				case "en-US": return "US";
				case "en-ZA": return "ZA";
				case "en-ZW": return "ZW";
				case "es-419": return "419";
				case "es-AR": return "AR";
				case "es-BO": return "BO";
				case "es-CL": return "CL";
				case "es-CO": return "CO";
				case "es-CR": return "CR";
				case "es-DO": return "DO";
				case "es-EC": return "EC";
				case "es-ES": return "ES";
				case "es-GT": return "GT";
				case "es-HN": return "HN";
				case "es-MX": return "MX";
				case "es-NI": return "NI";
				case "es-PA": return "PA";
				case "es-PE": return "PE";
				case "es-PR": return "PR";
				case "es-PY": return "PY";
				case "es-SV": return "SV";
				case "es-US": return "US";
				case "es-UY": return "UY";
				case "es-VE": return "VE";
				case "et-EE": return "EE";
				case "eu-ES": return "ES";
				case "fa-IR": return "IR";
				case "ff-Latn-SN": return "SN";
				case "fi-FI": return "FI";
				case "fil-PH": return "PH";
				case "fo-FO": return "FO";
				case "fr-BE": return "BE";
				case "fr-CA": return "CA";
				case "fr-CD": return "CD";
				case "fr-CH": return "CH";
				case "fr-CI": return "CI";
				case "fr-CM": return "CM";
				case "fr-FR": return "FR";
				case "fr-HT": return "HT";
				case "fr-LU": return "LU";
				case "fr-MA": return "MA";
				case "fr-MC": return "MC";
				case "fr-ML": return "ML";
				case "fr-RE": return "RE";
				case "fr-SN": return "SN";
				case "fy-NL": return "NL";
				case "ga-IE": return "IE";
				case "gd-GB": return "GB";
				case "gl-ES": return "ES";
				case "gn-PY": return "PY";
				case "gsw-FR": return "FR";
				case "gu-IN": return "IN";
				case "ha-Latn-NG": return "NG";
				case "haw-US": return "US";
				case "he-IL": return "IL";
				case "hi-IN": return "IN";
				case "hr-BA": return "BA";
				case "hr-HR": return "HR";
				case "hsb-DE": return "DE";
				case "hu-HU": return "HU";
				case "hy-AM": return "AM";
				case "id-ID": return "ID";
				case "ig-NG": return "NG";
				case "ii-CN": return "CN";
				case "is-IS": return "IS";
				case "it-CH": return "CH";
				case "it-IT": return "IT";
				case "iu-Cans-CA": return "CA";
				case "iu-Latn-CA": return "CA";
				case "ja-JP": return "JP";
				case "jv-Latn-ID": return "ID";
				case "ka-GE": return "GE";
				case "kk-KZ": return "KZ";
				case "kl-GL": return "GL";
				case "km-KH": return "KH";
				case "kn-IN": return "IN";
				case "kok-IN": return "IN";
				case "ko-KR": return "KR";
				case "ku-Arab-IQ": return "IQ";
				case "ky-KG": return "KG";
				case "lb-LU": return "LU";
				case "lo-LA": return "LA";
				case "lt-LT": return "LT";
				case "lv-LV": return "LV";
				case "mg-MG": return "MG";
				case "mi-NZ": return "NZ";
				case "mk-MK": return "MK";
				case "ml-IN": return "IN";
				case "mn-MN": return "MN";
				case "mn-Mong-CN": return "CN";
				case "mn-Mong-MN": return "MN";
				case "moh-CA": return "CA";
				case "mr-IN": return "IN";
				case "ms-BN": return "BN";
				case "ms-MY": return "MY";
				case "mt-MT": return "MT";
				case "my-MM": return "MM";
				case "nb-NO": return "NO";
				case "ne-IN": return "IN";
				case "ne-NP": return "NP";
				case "nl-BE": return "BE";
				case "nl-NL": return "NL";
				case "nn-NO": return "NO";
				case "nqo-GN": return "GN";
				case "nso-ZA": return "ZA";
				case "oc-FR": return "FR";
				case "om-ET": return "ET";
				case "or-IN": return "IN";
				case "pa-Arab-PK": return "PK";
				case "pa-IN": return "IN";
				case "pl-PL": return "PL";
				case "prs-AF": return "AF";
				case "ps-AF": return "AF";
				case "pt-AO": return "AO";
				case "pt-BR": return "BR";
				case "pt-PT": return "PT";
				case "qut-GT": return "GT";
				case "quz-BO": return "BO";
				case "quz-EC": return "EC";
				case "quz-PE": return "PE";
				case "rm-CH": return "CH";
				case "ro-MD": return "MD";
				case "ro-RO": return "RO";
				case "ru-RU": return "RU";
				case "rw-RW": return "RW";
				case "sah-RU": return "RU";
				case "sa-IN": return "IN";
				case "sd-Arab-PK": return "PK";
				case "se-FI": return "FI";
				case "se-NO": return "NO";
				case "se-SE": return "SE";
				case "si-LK": return "LK";
				case "sk-SK": return "SK";
				case "sl-SI": return "SI";
				case "sma-NO": return "NO";
				case "sma-SE": return "SE";
				case "smj-NO": return "NO";
				case "smj-SE": return "SE";
				case "smn-FI": return "FI";
				case "sms-FI": return "FI";
				case "sn-Latn-ZW": return "ZW";
				case "so-SO": return "SO";
				case "sq-AL": return "AL";
				case "sr-Cyrl-BA": return "BA";
				case "sr-Cyrl-CS": return "CS";
				case "sr-Cyrl-ME": return "ME";
				case "sr-Cyrl-RS": return "RS";
				case "sr-Latn-BA": return "BA";
				case "sr-Latn-CS": return "CS";
				case "sr-Latn-ME": return "ME";
				case "sr-Latn-RS": return "RS";
				case "st-ZA": return "ZA";
				case "sv-FI": return "FI";
				case "sv-SE": return "SE";
				case "sw-KE": return "KE";
				case "syr-SY": return "SY";
				case "ta-IN": return "IN";
				case "ta-LK": return "LK";
				case "te-IN": return "IN";
				case "tg-Cyrl-TJ": return "TJ";
				case "th-TH": return "TH";
				case "ti-ER": return "ER";
				case "ti-ET": return "ET";
				case "tk-TM": return "TM";
				case "tn-BW": return "BW";
				case "tn-ZA": return "ZA";
				case "tr-TR": return "TR";
				case "ts-ZA": return "ZA";
				case "tt-RU": return "RU";
				case "tzm-Latn-DZ": return "DZ";
				case "tzm-Tfng-MA": return "MA";
				case "ug-CN": return "CN";
				case "uk-UA": return "UA";
				case "ur-IN": return "IN";
				case "ur-PK": return "PK";
				case "uz-Cyrl-UZ": return "UZ";
				case "uz-Latn-UZ": return "UZ";
				case "vi-VN": return "VN";
				case "wo-SN": return "SN";
				case "xh-ZA": return "ZA";
				case "yo-NG": return "NG";
				case "zgh-Tfng-MA": return "MA";
				case "zh-CN": return "CN";
				case "zh-HK": return "HK";
				case "zh-MO": return "MO";
				case "zh-SG": return "SG";
				case "zh-TW": return "TW";
				case "zu-ZA": return "ZA";
				default: return "US";

			}
		}

		/// <summary>
		/// Adds only when both operands are non-null and the codes are equal under ordinal string
		/// ==. Otherwise it returns the same instance of whichever operand is non-null, left first.
		/// Example: 5 USD + 3 EUR returns the 5 USD object itself, null + 3 USD returns the 3 USD
		/// object, and null + null gives null.
		/// </summary>
		public static Money operator +(Money left, Money right)
		{
			if (left != null && right != null && left.CurrencyCode == right.CurrencyCode)
				return new Money(left.Value + right.Value, left.CurrencyCode);
			else
				return left ?? right;
		}
		/// <summary>
		/// No currency check applies: the decimal is taken to be in left's currency. A null left
		/// gives null, not a Money holding right.
		/// </summary>
		public static Money operator +(Money left, decimal right)
		{
			if (left != null)
				return new Money(left.Value + right, left.CurrencyCode);
			else
				return left;
		}
		/// <summary>
		/// Mirrors the Money + decimal overload, taking the code from right; a null right gives
		/// null.
		/// </summary>
		public static Money operator +(decimal left, Money right)
		{
			if (right != null)
				return new Money(left + right.Value, right.CurrencyCode);
			else
				return right;
		}
		/// <summary>
		/// Follows the same fallback as +: with different codes, 5 USD - 3 EUR returns the 5 USD
		/// object, not a difference.
		/// </summary>
		public static Money operator -(Money left, Money right)
		{
			if (left != null && right != null && left.CurrencyCode == right.CurrencyCode)
				return new Money(left.Value - right.Value, left.CurrencyCode);
			else
				return left ?? right;
		}
		/// <summary>
		/// A null left gives null; otherwise subtracts in left's currency with no code check.
		/// </summary>
		public static Money operator -(Money left, decimal right)
		{
			if (left != null)
				return new Money(left.Value - right, left.CurrencyCode);
			else
				return left;
		}
		public static Money operator -(decimal left, Money right)
		{
			if (right != null)
				return new Money(left - right.Value, right.CurrencyCode);
			else
				return right;
		}
		/// <summary>
		/// Returns a new instance. So x-- rebinds x to a new Money, while other references to the
		/// old object keep the old amount.
		/// </summary>
		public static Money operator --(Money left)
		{
			if (left != null)
				return new Money(left.Value - 1, left.CurrencyCode);
			else
				return left;
		}
		/// <summary>
		/// Like --, it builds a new Money one unit higher with the same code.
		/// </summary>
		public static Money operator ++(Money left)
		{
			if (left != null)
				return new Money(left.Value + 1, left.CurrencyCode);
			else
				return left;
		}
		/// <summary>
		/// Multiplies the two amounts into an amount in the same currency, e.g. 2 USD * 3 USD gives
		/// 6 USD. A null operand or different codes fall back as with +.
		/// </summary>
		public static Money operator *(Money left, Money right)
		{
			if (left != null && right != null && left.CurrencyCode == right.CurrencyCode)
				return new Money(left.Value * right.Value, left.CurrencyCode);
			else
				return left ?? right;
		}
		/// <summary>
		/// Decimal multiplication throws OverflowException when the product exceeds the decimal
		/// range; no operator here catches it.
		/// </summary>
		public static Money operator *(Money left, decimal right)
		{
			if (left != null)
				return new Money(left.Value * right, left.CurrencyCode);
			else
				return left;
		}
		public static Money operator *(decimal left, Money right)
		{
			if (right != null)
				return new Money(left * right.Value, right.CurrencyCode);
			else
				return right;
		}
		/// <summary>
		/// right != 0 binds to the (Money, decimal) overload, which compares right.Value with zero.
		/// A zero divisor therefore returns left unchanged instead of throwing
		/// DivideByZeroException.
		/// </summary>
		public static Money operator /(Money left, Money right)
		{
			if (left != null && right != null && right != 0 && left.CurrencyCode == right.CurrencyCode)
				return new Money(left.Value / right.Value, left.CurrencyCode);
			else
				return left ?? right;
		}
		/// <summary>
		/// A zero divisor or a null left returns left as it is.
		/// </summary>
		public static Money operator /(Money left, decimal right)
		{
			if (left != null && right != 0)
				return new Money(left.Value / right, left.CurrencyCode);
			else
				return left;
		}

		/// <summary>
		/// Two Money objects are equal when both are null, when they are the same object, or when
		/// their values and codes match. Equals is not overridden, so the Equals call compares
		/// references.
		/// </summary>
		public static bool operator ==(Money left, Money right)
		{
			// Using is null rather than == keeps this operator from calling itself.
			if (left is null)
			{
				return (right is null);
			}
			if (left.Equals(right))
			{
				return true;
			}
			if (right is null)
			{
				return false;
			}
			// Decimal equality ignores trailing zeros, so 1.0 equals 1.00. The code comparison is
			// ordinal and case-sensitive, so "usd" and "USD" differ even though both resolve to
			// region US.
			return left.Value == right.Value && left.CurrencyCode.Equals(right.CurrencyCode);
		}

		public static bool operator !=(Money left, Money right)
		{
			return !(left == right);
		}

		/// <summary>
		/// A null Money never equals a decimal, so null != 0m is true and null == 0m is false.
		/// </summary>
		public static bool operator !=(Money left, decimal right)
		{
			return left != null ? left.Value != right : true;
		}
		public static bool operator ==(Money left, decimal right)
		{
			return left != null ? left.Value == right : false;
		}

		/// <summary>
		/// All relational operators go through Comparer, which ignores currency codes and reads
		/// null as zero: 5 USD &lt; 6 EUR is true, and null &lt; 1 USD is true.
		/// </summary>
		public static bool operator <(Money left, Money right)
		{
			return Money.Comparer(left, right) < 0;
		}

		public static bool operator >(Money left, Money right)
		{
			return Money.Comparer(left, right) > 0;
		}
		public static bool operator <(Money left, decimal right)
		{
			return Money.Comparer(left, right) < 0;
		}
		public static bool operator >(Money left, decimal right)
		{
			return Money.Comparer(left, right) > 0;
		}
		public static bool operator <=(Money left, Money right)
		{
			return Money.Comparer(left, right) <= 0;
		}
		public static bool operator >=(Money left, Money right)
		{
			return Money.Comparer(left, right) >= 0;
		}
		/// <summary>
		/// Because null reads as zero here, a null Money is both &lt;= 0 and &gt;= 0, while null ==
		/// 0m is false.
		/// </summary>
		public static bool operator <=(Money left, decimal right)
		{
			return Money.Comparer(left, right) <= 0;
		}
		public static bool operator >=(Money left, decimal right)
		{
			return Money.Comparer(left, right) >= 0;
		}

		/// <summary>
		/// Returns the sign of the decimal comparison (negative, zero or positive); currency plays
		/// no part.
		/// </summary>
		public static int Comparer(Money left, Money right)
		{
			var decimal_left = (left?.Value ?? decimal.Zero);
			var decimal_right = (right?.Value ?? decimal.Zero);
			return decimal_left.CompareTo(decimal_right);
		}

		public static int Comparer(Money left, decimal right)
		{
			return (left?.Value ?? decimal.Zero).CompareTo(right);
		}

		/// <summary>
		/// The instance method required by IComparer&lt;Money&gt;; it ignores this and repeats the
		/// static Comparer logic.
		/// </summary>
		public int Compare(Money left, Money right)
		{
			var decimal_left = (left?.Value ?? decimal.Zero);
			var decimal_right = (right?.Value ?? decimal.Zero);
			return decimal_left.CompareTo(decimal_right);
		}

		/// <summary>
		/// as turns any non-Money argument, such as a string, into null, so this amount is then
		/// compared with zero instead of an exception being thrown.
		/// </summary>
		public int CompareTo(Object obj)
		{
			return Compare(this, (obj as Money));
		}

	}
}
