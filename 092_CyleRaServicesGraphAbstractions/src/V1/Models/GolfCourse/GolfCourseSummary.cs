/*
 * Describes a course by id, names, country, hole count, open flag, time-zone id, address and
 * coordinates. GolfCourseDetail derives from this class, so a member added here also appears in
 * detail payloads.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V1.Models.GolfCourse
{
    [DataContract]
    public class GolfCourseSummary
    {
        [DataMember]
        public int MasterCourseId { get; set; }
        [DataMember]
        public string CourseName { get; set; }
        [DataMember]
        public string FacilityName { get; set; }
        [DataMember]
        public string Country { get; set; }
        [DataMember]
        public int NumberOfHoles { get; set; }
        [DataMember]
        public bool IsCourseOpen { get; set; }
        [DataMember]
        public string TimezoneId { get; set; }
        [DataMember]
        public Address Address { get; set; }
        [DataMember]
        public GeoCoordinate GeoCoordinate { get; set; }
    }
}
