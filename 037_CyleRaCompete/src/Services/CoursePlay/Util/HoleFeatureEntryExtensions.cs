using CyleRa.Compete.Library;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;

namespace CyleRa.Compete.Services.CoursePlay.Util
{
    public static class HoleFeatureEntryExtensions
    {
        /// <summary>
        /// Where the feature lies; Coordinate.Invalid() when it has no position.
        /// </summary>
        public static Coordinate GetCoordinate(this HoleFeatureEntry entry)
        {
            if (entry?.GeoCoordinate == null) return Coordinate.Invalid();

            return Coordinate.Create(entry.GeoCoordinate.Lat, entry.GeoCoordinate.Lon);
        }
    }
}
