/*
 * One search hit: a GolfCourse summary with its score, distance and distance unit, each property
 * carrying a DataMember name.
 */
using System.Runtime.Serialization;

namespace CyleRa.CoursePlay.Service.CourseHoleLookup.CourseSearch.Model.V2.Scoring.GolfCourses
{
    public class DistanceSortSearchResult
    {
        [DataMember(Name = "data")]
        public GolfCourse Data { get; set; }

        /// <summary>
        /// Score and Distance are doubles here, while CourseInformationViewModel holds floats, so
        /// mapping across loses precision.
        /// </summary>
        [DataMember(Name = "score")]
        public double Score { get; set; }

        [DataMember(Name = "distance")]
        public double Distance { get; set; }

        [DataMember(Name = "distanceUnit")]
        public DistanceUnit DistanceUnit { get; set; }
    }
}
