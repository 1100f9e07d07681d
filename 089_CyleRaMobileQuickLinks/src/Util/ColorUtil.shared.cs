/*
 * Splits a 24-bit RGB color, given either as an int or as a hex string, into its red, green and
 * blue components.
 */
using System;
using System.Globalization;

namespace CyleRa.Mobile.QuickLinks.Util
{
    public static class ColorUtil
    {
        public static ValueTuple<int, int, int> GetRGB(int hexColor)
        {
            // Bits above the lowest 24 are masked off, so 0x12AB34 gives (0x12, 0xAB, 0x34), which
            // is (18, 171, 52).
            int R = (hexColor & 0xFF0000) >> 16;
            int G = (hexColor & 0x00FF00) >> 8;
            int B = (hexColor & 0x0000FF);

            return (R, G, B);
        }

        public static ValueTuple<int, int, int> GetRGB(string hexString)
        {
            hexString = hexString ?? String.Empty;
            hexString = hexString.Replace("#", string.Empty).Trim();
            if (hexString.Length == 3)
            {
                // Shorthand is expanded by doubling each digit, so "F0A" becomes "FF00AA".
                hexString = new string(new[] { hexString[0], hexString[0], hexString[1], hexString[1], hexString[2], hexString[2] });
            }
            // Null, empty, non-hex text, or any length other than 3 or 6 digits after removing '#'
            // and trimming all give black (0, 0, 0).
            if (hexString.Length == 6 && int.TryParse(hexString, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out int hexColor))
                return GetRGB(hexColor);
            else
                return (0, 0, 0);
        }
    }
}
