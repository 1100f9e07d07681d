/*
 * Holds a course's id, name and full address, plus hole feature coordinates in a dictionary keyed
 * by int. Every member is serialized through data contracts.
 */
using CyleRa.CoursePlay.HoleGps.Model;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.CoursePlay.Scoring.Score
{
    /// <summary>
    /// Compiled course information.
    /// </summary>
    [DataContract]
    public class CourseInfo : ICourseInfo
    {
        [DataMember]
        public string CourseId { get; set; }
        [DataMember]
        public string CourseName { get; set; }
        [DataMember]
        public string CourseFullAddress { get; set; }
        [DataMember]
        public IDictionary<int, HoleFeatureCoordinates> FeatureCoordinatesByHole { get; set; }
    }
}
