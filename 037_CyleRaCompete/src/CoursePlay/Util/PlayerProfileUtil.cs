/*
 * Adds a GetName extension that hands a profile's first and last names to the shared formatter. A
 * null profile passes both names as null.
 */
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Compete.Util;

namespace CyleRa.Compete.CoursePlay.Util
{
    public static class PlayerProfileUtil
    {
        public static string GetName(this PlayerProfile playerProfile)
        {
            return CommonTextUtil.GetName(playerProfile?.FirstName, playerProfile?.LastName);
        }
    }
}
