/*
 * Formats a DateTime as an ISO-8601-style timestamp to the second, using the invariant culture.
 */
using System;
using System.Globalization;

namespace CyleRa.Checkout.Model
{
    public static class DateTimeExtension
    {
        public static string ToFormattedString(this DateTime date)
        {
            return date.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
