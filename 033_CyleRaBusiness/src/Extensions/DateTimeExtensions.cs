/*
 * Gives whole milliseconds since the Unix epoch; subtraction ignores Kind, so a local time counts
 * as UTC.
 */
using System;

namespace CyleRa.Business.Extensions
{
    public static class DateTimeExtensions
    {
        private static readonly DateTime UnixDateTimeStartingPoint = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static long GetTimeInMilliseconds(this DateTime dt)
        {
            return (long)(dt - UnixDateTimeStartingPoint).TotalMilliseconds;
        }
    }
}
