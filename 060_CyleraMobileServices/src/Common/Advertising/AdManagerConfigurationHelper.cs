/*
 * Turns hex colour strings into IAdColor values, and checks whether the configured app version
 * meets the configured minimum. A colour string is first matched against a hex pattern. A blank or
 * non-matching string falls back to a caller-supplied default, or to a fixed colour when none is
 * given. The three configuration getters validate the string and then parse it with
 * FromHtmlHexString. TryFromHtmlHexString pairs a parsed-or-fallback colour with a validity flag.
 * AreColorsEqual and CanReplaceColor compare colours channel by channel, and the view model uses
 * them to decide whether an incoming colour should replace the shown one.
 */
using System;
using System.Text.RegularExpressions;

namespace Cylera.Mobile.Services.Common.Advertising
{
	public static class AdManagerConfigurationHelper
	{
		/// <summary>
		/// Allows an optional leading '#' followed by exactly 8, 6, 4 or 3 hex digits, the same
		/// lengths FromHtmlHexString switches on.
		/// </summary>
		public const string ColorHexRegex = "^#?([a-fA-F0-9]{8}|[a-fA-F0-9]{6}|[a-fA-F0-9]{4}|[a-fA-F0-9]{3})$";
		public const string VersionRegex = @"^(\d+\.)?(\d+\.)?(\*|\d+)$";

		public static IAdColor GetButtonPrimaryColor(this IAdManagerConfiguration config, IAdColor defaultColor = null, string hexColorPattern = ColorHexRegex)
		{
			// If the configured hex is missing or invalid, the result is defaultColor, or opaque
			// black when no default is passed.
			return !IsValidHtmlColor(config.DefaultButtonPrimaryColorHex, hexColorPattern) ? defaultColor ?? GetBlackColor() : FromHtmlHexString(config.DefaultButtonPrimaryColorHex);
		}

		public static IAdColor GetButtonLabelColor(this IAdManagerConfiguration config, IAdColor defaultColor = null, string hexColorPattern = ColorHexRegex)
		{
			return !IsValidHtmlColor(config.DefaultButtonLabelColorHex, hexColorPattern) ? defaultColor ?? GetWhiteColor() : FromHtmlHexString(config.DefaultButtonLabelColorHex);
		}

		public static IAdColor GetDefaultProgressBarColor(this IAdManagerConfiguration config, IAdColor defaultColor = null, string hexColorPattern = ColorHexRegex)
		{
			return !IsValidHtmlColor(config.DefaultProgressBarColorHex, hexColorPattern) ? defaultColor ?? GetBlueColor() : FromHtmlHexString(config.DefaultProgressBarColorHex);
		}

		public static bool IsValidHtmlColor(string input, string hexColorPattern)
		{
			// Blank input is rejected before the regex runs, because Regex.IsMatch throws on a
			// null string.
			if (String.IsNullOrWhiteSpace(input))
			{
				return false;
			}

			return Regex.IsMatch(input, hexColorPattern);
		}

		public static bool IsAppVersionSupported(this IAdManagerConfiguration config, string versionPattern = VersionRegex)
		{
			var currentVersion = config.CurrentAppVersion;
			// Both strings must match the pattern and also parse as System.Version. A single
			// number such as "3", or a value ending in "*", matches the pattern but fails
			// Version.TryParse, so the method returns false. For example, current "2.5.1" and
			// minimum "2.4" give true. Current "2.4" and minimum "2.4.0" give false, because
			// Version treats the missing build part as lower than 0.
			if (IsValidAppVersion(currentVersion, versionPattern) && IsValidAppVersion(config.MinAppSupportedVersion, versionPattern)
			    && Version.TryParse(config.MinAppSupportedVersion, out var minVersion)
			    && Version.TryParse(currentVersion, out var latestVersion))
			{
				return latestVersion >= minVersion;
			}
			return false;
		}

		private static bool IsValidAppVersion(string version, string versionPattern)
		{
			if (String.IsNullOrWhiteSpace(version))
			{
				return false;
			}

			return Regex.IsMatch(version, versionPattern);
		}

		public static bool TryFromHtmlHexString(this string hexValue, out IAdColor color, IAdColor defaultColor = null)
		{
			// The out colour is set before validity is checked, so on invalid input it holds
			// defaultColor or black, never null.
			color = FromHtmlHexString(hexValue, defaultColor);
			// A valid hex string always yields a new object, so it returns true even when the
			// colour equals the default.
			return IsValidHtmlColor(hexValue, ColorHexRegex);
		}

		public static IAdColor FromHtmlHexString(this string hexValue, IAdColor defaultColor = null)
		{
			// Blank or non-matching input returns the fallback without throwing.
			if (String.IsNullOrWhiteSpace(hexValue) || !IsValidHtmlColor(hexValue, ColorHexRegex))
			{
				return defaultColor ?? GetBlackColor();
			}

			// After validation only 8, 6, 4 or 3 hex digits remain, so the default branch cannot
			// be reached with ColorHexRegex.
			var colorString = hexValue.Replace("#", "");

			int red;
			int green;
			int blue;
			// Alpha stays 255 (opaque) for the 6-digit and 3-digit forms, which carry no alpha
			// digits.
			int alpha = 255;

			switch (colorString.Length)
			{
				// Eight digits are read as AARRGGBB with alpha first; "#80FF0000" gives alpha 128,
				// red 255, green 0, blue 0.
				case 8:
					alpha = Int32.Parse(colorString.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
					red = Int32.Parse(colorString.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
					green = Int32.Parse(colorString.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
					blue = Int32.Parse(colorString.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
					break;
				case 6:
					red = Int32.Parse(colorString.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
					green = Int32.Parse(colorString.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
					blue = Int32.Parse(colorString.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
					break;
				// Four digits are read as ARGB, with each digit doubled; "F0A3" gives alpha 255,
				// red 0, green 170, blue 51.
				case 4:
					alpha = Int32.Parse(String.Concat(colorString[0], colorString[0]), System.Globalization.NumberStyles.HexNumber);
					red = Int32.Parse(String.Concat(colorString[1], colorString[1]), System.Globalization.NumberStyles.HexNumber);
					green = Int32.Parse(String.Concat(colorString[2], colorString[2]), System.Globalization.NumberStyles.HexNumber);
					blue = Int32.Parse(String.Concat(colorString[3], colorString[3]), System.Globalization.NumberStyles.HexNumber);
					break;
				// Three digits are read as RGB with each digit doubled; "#0F8" gives red 0, green
				// 255, blue 136, alpha 255.
				case 3:
					red = Int32.Parse(String.Concat(colorString[0], colorString[0]), System.Globalization.NumberStyles.HexNumber);
					green = Int32.Parse(String.Concat(colorString[1], colorString[1]), System.Globalization.NumberStyles.HexNumber);
					blue = Int32.Parse(String.Concat(colorString[2], colorString[2]), System.Globalization.NumberStyles.HexNumber);
					break;
				default:
					throw new ArgumentException("Invalid color value", nameof(hexValue));
			}

			return new AdColor(red, green, blue, alpha);
		}

		public static bool AreColorsEqual(this IAdColor color1, IAdColor color2)
		{
			// Two nulls count as equal; exactly one null counts as unequal.
			if (color1 == null && color2 == null)
			{
				return true;
			}
			else if (color1 == null || color2 == null)
			{
				return false;
			}

			return color1.Red == color2.Red
			       && color1.Green == color2.Green
			       && color1.Blue == color2.Blue
			       && color1.Alpha == color2.Alpha;
		}

		public static bool CanReplaceColor(this IAdColor color1, IAdColor color2)
		{
			// True only when a candidate colour exists and differs in at least one channel; a null
			// current colour with a non-null candidate counts as replaceable.
			return color2 != null && !AreColorsEqual(color1, color2);
		}

		public static IAdColor GetBlackColor()
		{
			// Each call builds a new object, so no colour instance is shared between callers.
			return new AdColor(0, 0, 0, 255);
		}

		public static IAdColor GetWhiteColor()
		{
			return new AdColor(255, 255, 255, 255);
		}

		public static IAdColor GetBlueColor()
		{
			return new AdColor(0, 0, 255, 255);
		}
	}
}
