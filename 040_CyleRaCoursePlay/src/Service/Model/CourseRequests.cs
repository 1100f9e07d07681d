using System.Collections.Generic;
using System.Runtime.Serialization;
using CyleRa.CoursePlay.CourseSearch.Model;
using CyleRa.CoursePlay.HoleGps.Model;

namespace CyleRa.CoursePlay.Service.Model
{
    /// <summary>
    /// Bodies and answers of the course data service's actions (course list, details, tees, GPS).
    /// </summary>
    [DataContract]
    public class CourseIdRequest
    {
        [DataMember(Name = "id_course")]
        public string CourseId { get; set; }
    }

    [DataContract]
    public class CourseListRequest
    {
        [DataMember(Name = "latitude")]
        public double Latitude { get; set; }

        [DataMember(Name = "longitude")]
        public double Longitude { get; set; }
    }

    [DataContract]
    public class CourseListResponse
    {
        [DataMember(Name = "courseList")]
        public IList<CourseInformation> Courses { get; set; }
    }

    [DataContract]
    public class TeeResponse
    {
        [DataMember(Name = "teesList")]
        public IList<TeeDetail> Tees { get; set; }
    }

    [DataContract]
    public class GpsResponse
    {
        [DataMember(Name = "holes")]
        public IList<HoleFeatureCoordinates> Holes { get; set; }
    }

    [DataContract]
    public class GpsVectorResponse
    {
        [DataMember(Name = "holes")]
        public IList<HoleFeaturePerimeters> Holes { get; set; }
    }
}
