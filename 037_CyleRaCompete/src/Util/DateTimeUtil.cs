using System;

namespace CyleRa.Compete.Util
{
    public static class DateTimeUtil
    {
        /// <summary>
        /// "Updated 2:05 PM" in local time, or the value placeholder for no time.
        /// </summary>
        public static string GetUpdatedAtString(DateTime? time)
        {
            if (time == null) return TextResource.ValuePlaceholder;

            var value = time.Value.Kind == DateTimeKind.Local ? time.Value : time.Value.ToLocalTime();
            return $"Updated {value:t}";
        }

        /// <summary>
        /// Milliseconds since the Unix epoch (UTC).
        /// </summary>
        public static long ToEpochMiliseconds(DateTime time)
        {
            return new DateTimeOffset(time.Kind == DateTimeKind.Unspecified ? DateTime.SpecifyKind(time, DateTimeKind.Local) : time).ToUnixTimeMilliseconds();
        }
    }
}
