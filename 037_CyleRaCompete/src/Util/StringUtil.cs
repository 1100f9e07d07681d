using System;
using System.Globalization;

namespace CyleRa.Compete.Util
{
    public static class StringUtil
    {
        /// <summary>
        /// A handicap below zero is a plus handicap and shows as "+x.x"; no handicap shows the
        /// value placeholder.
        /// </summary>
        public static string HandicapText(this float? handicap)
        {
            if (handicap == null) return TextResource.ValuePlaceholder;

            return HandicapText(handicap.Value);
        }

        public static string HandicapText(this float handicap)
        {
            var text = Math.Abs(handicap).ToString("0.0", CultureInfo.CurrentCulture);
            return handicap < 0 ? $"+{text}" : text;
        }
    }
}
