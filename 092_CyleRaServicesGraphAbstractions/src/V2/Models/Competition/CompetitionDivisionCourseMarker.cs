/*
 * Pairs a division and a course with a named marker and a GenderMask; CompetitionCourse.Markers
 * holds a list of these.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition
{
    [DataContract]
    public class CompetitionDivisionCourseMarker
    {
        [DataMember]
        public int DivisionId { get; set; }
        [DataMember]
        public int CourseId { get; set; }
        [DataMember]
        public string MarkerName { get; set; }
        [DataMember]
        public GenderMask GenderMask { get; set; }
    }
}
