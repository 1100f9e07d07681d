/*
 * Summary record of one course in a search hit: id, image, names, hole count, open flag, time
 * zone, address and coordinates. GolfCourseDetail repeats these fields and adds par, handicap, tee
 * and IxraNex data, and that richer type is the one CourseInformationViewModel returns.
 */
using System.Runtime.Serialization;

namespace CyleRa.CoursePlay.Service.CourseHoleLookup.CourseSearch.Model.V2.Scoring.GolfCourses
{
    public class GolfCourse
    {
        [DataMember(Name = "courseId")]
        public int CourseId { get; set; }

        [DataMember(Name = "imageUrl")]
        public string ImageUrl { get; set; }

        [DataMember(Name = "courseName")]
        public string CourseName { get; set; }

        [DataMember(Name = "facilityName")]
        public string FacilityName { get; set; }

        [DataMember(Name = "displayName")]
        public string DisplayName { get; set; }

        [DataMember(Name = "numberOfHoles")]
        public int NumberOfHoles { get; set; }

        [DataMember(Name = "isCourseOpen")]
        public bool IsCourseOpen { get; set; }

        /// <summary>
        /// Spelled TimeZone here but Timezone in GolfCourseDetail, so a mapper that matches names
        /// exactly will not pair them.
        /// </summary>
        [DataMember(Name = "timezone")]
        public string TimeZone { get; set; }

        /// <summary>
        /// The Common types are reached by qualified names because this file has no using for that
        /// namespace.
        /// </summary>
        [DataMember(Name = "address")]
        public V2.Common.Address Address { get; set; }

        [DataMember(Name = "geoCoordinate")]
        public V2.Common.GeoCoordinate GeoCoordinate { get; set; }

        /// <summary>
        /// Nullable, so a course can have no facility id, unlike CourseId, which reads as 0 when
        /// unset.
        /// </summary>
        [DataMember(Name = "cyleRaFacilityId")]
        public int? CyleRaFacilityId { get; set; }

    }
}
