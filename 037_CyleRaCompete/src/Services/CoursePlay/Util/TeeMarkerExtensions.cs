/*
 * Extension helpers for TeeMarker: a case-insensitive name match, total yardage as front plus back
 * nine (optionally the female distances), and the first rating for a given gender. A null marker
 * is treated as having no name, zero distances and no ratings, so these helpers return false, 0 or
 * null instead of throwing.
 */
using System;
using System.Linq;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;

namespace CyleRa.Compete.Services.CoursePlay.Util
{
    public static class TeeMarkerExtensions
    {
        public static bool CompareTo(this TeeMarker teeMarker, string markerName)
        {
            // Uses an ordinal comparison that ignores case. A null marker compares a null name,
            // which matches only a null markerName.
            return string.Equals(teeMarker?.Name, markerName, StringComparison.OrdinalIgnoreCase);
        }

        public static int GetTotalDistanceYards(this TeeMarker teeMarker)
        {
            // A missing half counts as 0. For example, 3,100 front plus 3,200 back gives 6,300
            // yards.
            var frontDist = teeMarker?.FrontNineDistanceYards ?? 0;
            var backDist = teeMarker?.BackNineDistanceYards ?? 0;

            return frontDist + backDist;
        }

        /// <summary>
        /// The female distances for Female, the others for every other gender.
        /// </summary>
        public static int GetTotalDistanceYards(this TeeMarker teeMarker, CyleRa.Mobile.Models.Enumerations.Gender gender)
        {
            // Every gender other than Female uses the standard distances.
            if (gender != CyleRa.Mobile.Models.Enumerations.Gender.Female)
            {
                return teeMarker.GetTotalDistanceYards();
            }

            var frontDist = teeMarker?.FrontNineFemaleDistanceYards ?? 0;
            var backDist = teeMarker?.BackNineFemaleDistanceYards ?? 0;

            return frontDist + backDist;
        }

        public static TeeMarkerRating GetRatingMale(this TeeMarker teeMarker)
        {
            // Returns the first matching rating, or null when there is no marker, no ratings list
            // or no rating for that gender.
            return teeMarker?.Ratings?.Where(x=> x.Gender == TeeMarkerGender.Male).FirstOrDefault();
        }

        public static TeeMarkerRating GetRatingFemale(this TeeMarker teeMarker)
        {
            return teeMarker?.Ratings?.Where(x => x.Gender == TeeMarkerGender.Female).FirstOrDefault();
        }

    }
}
