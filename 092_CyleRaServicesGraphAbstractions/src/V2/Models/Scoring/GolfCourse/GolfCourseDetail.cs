/*
 * Adds the list of tee markers to everything GolfCourse carries.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse
{
    [DataContract]
    public class GolfCourseDetail : GolfCourse
    {
        [DataMember]
        public List<TeeMarker> TeeMarkers { get; set; }
    }
}
