/*
 * Describes one course used by a competition, with its facility, images, address, time zone and
 * markers. The KnownType lets a CompetitionCourseDetail be sent wherever a CompetitionCourse is
 * declared.
 */
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Competition
{
    [DataContract]
    [KnownType(typeof(CompetitionCourseDetail))]
    public class CompetitionCourse
    {
        [DataMember]
        public int CompetitionId { get; set; }
        [DataMember]
        public int CourseId { get; set; }
        [DataMember]
        public string CourseName { get; set; }
        [DataMember]
        public string CourseDisplayName { get; set; }
        /// <summary>
        /// Nullable, so a course can be carried without a facility id.
        /// </summary>
        [DataMember]
        public int? CyleRaFacilityId { get; set; }
        [DataMember]
        public string GolfFacilityImageMedium { get; set; }
        [DataMember]
        public string GolfFacilityImageSmall { get; set; }
        [DataMember]
        public Address Address { get; set; }
        /// <summary>
        /// Each entry names its own DivisionId and CourseId alongside the marker.
        /// </summary>
        [DataMember]
        public List<CompetitionDivisionCourseMarker> Markers { get; set; }
        [DataMember]
        public string Timezone { get; set; }
    }
}
