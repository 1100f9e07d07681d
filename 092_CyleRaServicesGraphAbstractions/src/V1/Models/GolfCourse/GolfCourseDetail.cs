/*
 * Adds hole and tee-marker arrays to the summary, whose members also serialize as a data contract.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V1.Models.GolfCourse
{
    [DataContract]
    public class GolfCourseDetail : GolfCourseSummary
    {
        [DataMember]
        public Hole[] Holes { get; set; }
        [DataMember]
        public TeeMarker[] Markers { get; set; }
    }
}
