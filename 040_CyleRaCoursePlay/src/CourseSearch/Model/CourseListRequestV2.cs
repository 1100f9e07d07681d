/*
 * Holds a course search request: a point given by latitude and longitude, a search distance,
 * optional name and hole filters, a unit code and paging, each mapped to a wire key that differs
 * from its property name.
 */
using System.Runtime.Serialization;

namespace CyleRa.CoursePlay.CourseSearch.Model
{
    [DataContract]
    public class CourseListRequestV2
    {
        [DataMember(Name = "latitude")]
        public double Lat { get; set; }

        [DataMember(Name = "longitude")]
        public double Lng { get; set; }

        /// <summary>
        /// When an instance is built in code, distance starts at 25, page at 1 and records per page
        /// at 100.
        /// </summary>
        [DataMember(Name = "distance")]
        public double Radius { get; set; } = 25.0d;

        [DataMember(Name = "courseName")]
        public string CourseName { get; set; }

        [DataMember(Name = "holeFilter")]
        public string HoleFilter { get; set; }

        [DataMember(Name = "unit")]
        public int Unit { get; set; }

        [DataMember(Name = "page")]
        public int Page { get; set; } = 1;

        [DataMember(Name = "recordsPerPage")]
        public int RecordsPerPage { get; set; } = 100;
        
    }
}
