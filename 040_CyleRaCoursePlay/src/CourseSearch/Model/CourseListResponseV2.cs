/*
 * Holds a course search reply: result metadata plus one page of distance-sorted course results,
 * under the wire keys resultMetadata and data.
 */
using CyleRa.CoursePlay.Service.CourseHoleLookup.CourseSearch.Model.V2.Common;
using CyleRa.CoursePlay.Service.CourseHoleLookup.CourseSearch.Model.V2.Scoring.GolfCourses;
using System.Runtime.Serialization;

namespace CyleRa.CoursePlay.CourseSearch.Model
{
    [DataContract]
    public class CourseListResponseV2
    {
        [DataMember(Name = "resultMetadata")]
        public ResponseResult ResultMetadata { get; set; }

        [DataMember(Name = "data")]
        public PagedItems<DistanceSortSearchResult> Data { get; set; }
    }
}
