/*
 * Shares a set of three lower-cased alert rate tag names, so lookups must lower-case the text
 * first.
 */
using System;
using System.Collections.Generic;

namespace CyleRa.Checkout.Service.Util
{
    public static class RateTagUtil
    {
        public static ISet<string> AlertRateTags = new HashSet<string>()
        {
            "Aerification Alert".ToLower(),
            "Course Alert".ToLower(),
            "Over-Seeding Alert".ToLower()
        };
    }
}
