// Stand-in for MomentSharp (not served): a point in time and its relative display ("5 minutes
// ago", "in 2 hours"), in the manner of moment.js.
using System;

namespace MomentSharp
{
    public class Moment
    {
        public DateTimeOffset Value { get; }

        /// <summary>
        /// The current time, in UTC when utc is set, else in local time.
        /// </summary>
        public Moment(bool utc = true)
        {
            Value = utc ? DateTimeOffset.UtcNow : DateTimeOffset.Now;
        }
    }

    public static class Display
    {
        /// <summary>
        /// How far dateTime lies from the moment: "5 minutes ago", "in 2 days"; withoutSuffix drops
        /// "ago"/"in", shortForm writes "5m", "2d".
        /// </summary>
        public static string FromNow(this Moment moment, DateTimeOffset dateTime, bool withoutSuffix = false, bool shortForm = false)
        {
            var span = dateTime - moment.Value;
            var future = span > TimeSpan.Zero;
            var seconds = Math.Abs(span.TotalSeconds);
            string text;
            if (seconds < 45) text = shortForm ? "now" : "a few seconds";
            else if (seconds < 90) text = shortForm ? "1m" : "a minute";
            else if (seconds < 45 * 60) text = Unit(Math.Round(seconds / 60), "minute", "m", shortForm);
            else if (seconds < 90 * 60) text = shortForm ? "1h" : "an hour";
            else if (seconds < 22 * 3600) text = Unit(Math.Round(seconds / 3600), "hour", "h", shortForm);
            else if (seconds < 36 * 3600) text = shortForm ? "1d" : "a day";
            else if (seconds < 26 * 86400) text = Unit(Math.Round(seconds / 86400), "day", "d", shortForm);
            else if (seconds < 45 * 86400) text = shortForm ? "1mo" : "a month";
            else if (seconds < 320 * 86400) text = Unit(Math.Round(seconds / (30.4 * 86400)), "month", "mo", shortForm);
            else if (seconds < 548 * 86400) text = shortForm ? "1y" : "a year";
            else text = Unit(Math.Round(seconds / (365.25 * 86400)), "year", "y", shortForm);

            if (withoutSuffix || (shortForm && text == "now"))
            {
                return text;
            }
            return future ? $"in {text}" : $"{text} ago";
        }

        static string Unit(double count, string name, string shortName, bool shortForm)
            => shortForm ? $"{count}{shortName}" : $"{count} {name}s";

        /// <summary>
        /// Seconds since 1970-01-01 of the given time, read in the named zone ("UTC" or local).
        /// </summary>
        public static long UnixTimeStamp(DateTime dateTime, string timeZone = "UTC")
        {
            var offset = timeZone == "UTC" ? new DateTimeOffset(DateTime.SpecifyKind(dateTime, DateTimeKind.Utc)) : new DateTimeOffset(dateTime);
            return offset.ToUnixTimeSeconds();
        }
    }
}
