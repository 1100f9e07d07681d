/*
 * Full data contract for a golf course: ids, names and images, hole count, open flag, timezone,
 * address and coordinates. It also holds pars per nine by gender, feature flags, per-gender hole
 * handicaps and provider links. GolfCourseDetail extends it with tee markers.
 */
using CyleRa.Services.Graph.Abstractions.V2.Models.Generic;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse
{
    [DataContract]
    public class GolfCourse
    {
        [DataMember]
        public int CourseId { get; set; }

        [DataMember]
        public string ImageUrl { get; set; }

        [DataMember]
        public string CourseName { get; set; }

        [DataMember]
        public string FacilityName { get; set; }

        [DataMember]
        public string DisplayName { get; set; }

        /// <summary>
        /// A byte, so the contract can carry 0 to 255 holes.
        /// </summary>
        [DataMember]
        public byte NumberOfHoles { get; set; }

        [DataMember]
        public bool IsCourseOpen { get; set; }

        [DataMember]
        public string Timezone { get; set; }

        [DataMember]
        public Address Address { get; set; }

        [DataMember]
        public GeoCoordinate GeoCoordinate { get; set; }

        /// <summary>
        /// Pars are split by nine and by gender into four bytes. HasMultiplePars is a separate flag
        /// that these values do not set.
        /// </summary>
        [DataMember]
        public byte MaleParFrontNine { get; set; }

        [DataMember]
        public byte MaleParBackNine { get; set; }

        [DataMember]
        public byte FemaleParFrontNine { get; set; }

        [DataMember]
        public byte FemaleParBackNine { get; set; }

        /// <summary>
        /// Nullable, so a course may carry no CyleRa facility id.
        /// </summary>
        [DataMember]
        public int? CyleRaFacilityId { get; set; }

        [DataMember]
        public IxraNexInfo IxraNexInfo { get; set; }

        [DataMember]
        public bool IsCompeteEnabled { get; set; }

        [DataMember]
        public string GolfFacilityImageSmall { get; set; }

        [DataMember]
        public string GolfFacilityImageMedium { get; set; }

        [DataMember]
        public bool IsChallengeEnabled { get; set; }

        /// <summary>
        /// Hole handicaps sit in two lists, one per gender, with each entry holding a hole number,
        /// par and handicap.
        /// </summary>
        [DataMember] 
        public List<HoleHandicap> MaleHoleHandicaps { get; set; }

        [DataMember]
        public List<HoleHandicap> FemaleHoleHandicaps { get; set; }

        [DataMember]
        public bool HasMultiplePars { get; set; } 

        /// <summary>
        /// GPAProvider here resolves to the class in this same namespace, not the one in the GPA
        /// namespace.
        /// </summary>
        [DataMember] 
        public List<GPAProvider> GPAProviders { get; set; }
    }
}
