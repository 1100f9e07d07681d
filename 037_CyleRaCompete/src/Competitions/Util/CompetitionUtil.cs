/*
 * Holds shared competition settings and text helpers: a default course image, a nearby search
 * radius in miles, currency codes mapped to symbols, and visibility values mapped to display
 * names. The properties marked Obsolete return fixed numbers and cannot be set, unlike the
 * settable DefaulCourseImage and NearbyDistanceMiles.
 */
using System;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;

namespace CyleRa.Compete.Competitions.Util
{
    public static class CompetitionUtil
    {
        public static string DefaulCourseImage { get; set; } = "http://assets.example/compete-v1/images/defaultcourse.png";

        [Obsolete]
        public static int EntryCutHours { get { return 1; } }

        [Obsolete]
        public static int CreateScorecardHours { get { return 3; } }

        [Obsolete]
        public static int SubmitFollowHours { get { return 1; } }

        [Obsolete]
        public static int CompetitionDefaultLongHours { get { return 7; } }

        [Obsolete]
        public static int CompetitionMinLongHours { get { return 5; } }

        /// <summary>
        /// Settable, unlike the obsolete NearbyDistanceInMiles, which returns 100 whatever value
        /// this holds.
        /// </summary>
        public static int NearbyDistanceMiles { get; set; } = 100;

        /// <summary>
        /// The distance in miles from the current user that they can match with when searching
        /// </summary>
        [Obsolete]
        public static int NearbyDistanceInMiles { get { return 100; } }

        [Obsolete]
        public static int MinCompetitionGolferCount { get { return 2; } }

        [Obsolete]
        public static int MaxCompetitionGolferCount { get { return 50; } }

        /// <summary>
        /// Matching ignores case, so "usd" and "USD" both give "$". AUD and CAD also map to "$",
        /// and any other code gives an empty string. A null currency throws because ToUpper is
        /// called on it.
        /// </summary>
        public static string CurrencySymbol(this string currency)
        {
            switch (currency.ToUpper())
            {
                case "USD": return "$";
                case "GBP": return "£";
                case "EUR": return "€";
                case "AUD": return "$";
                case "CAD": return "$";
                default: return string.Empty;
            }
        }
    }

    public static class CompetitionVisibilityExtensions
    {
        /// <summary>
        /// Values outside the three known visibilities give an empty string rather than throwing,
        /// so callers can receive a blank label.
        /// </summary>
        public static string GetLongName(this CompetitionVisibility competitionVisibility)
        {
            switch (competitionVisibility)
            {
                case CompetitionVisibility.Public:
                    return "Public Competition";
                case CompetitionVisibility.Private:
                    return "Private Competition";
                case CompetitionVisibility.InviteOnly:
                    return "Invite Only Competition";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Same mapping as GetLongName without the word Competition; the two switches have to be
        /// kept in step when a visibility value is added.
        /// </summary>
        public static string GetShortName(this CompetitionVisibility competitionVisibility)
        {
            switch (competitionVisibility)
            {
                case CompetitionVisibility.Public:
                    return "Public";
                case CompetitionVisibility.Private:
                    return "Private";
                case CompetitionVisibility.InviteOnly:
                    return "Invite Only";
                default:
                    return string.Empty;
            }
        }
    }
}
