/*
 * Gives a feed type's lowercase name, the same form ActivityStreamFeed.ToString puts before the
 * colon, for example "facility".
 */
using System;

namespace CyleRa.ActivityFeed.Models
{
    public static class ConversionExtensions
    {
        public static string ToLowerString(this ActivityStreamFeedType input)
        {
            return input.ToString().ToLower();
        }
    }
}
