/*
 * Lighter course contract holding the id, names, hole count, location, facility id and thumbnail.
 * It has no pars, handicaps, tees or provider data. Its id is called GolfCourseId, whereas
 * GolfCourse calls its id CourseId.
 */
using CyleRa.Services.Graph.Abstractions.V2.Models.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse
{
    [DataContract]
    public class GolfCourseSummary
    {
        [DataMember]
        public int GolfCourseId { get; set; }

        [DataMember]
        public string CourseName { get; set; }

        [DataMember]
        public string FacilityName { get; set; }

        [DataMember] 
        public string DisplayName { get; set; }

        [DataMember] 
        public byte NumberOfHoles { get; set; } 

        [DataMember] 
        public Address Address { get; set; }

        [DataMember] 
        public GeoCoordinate GeoCoordinate { get; set; } 

        [DataMember] 
        public int? CyleRaFacilityId { get; set; } 

        [DataMember] 
        public string ThumbnailUrl { get; set; } 
    }
}
