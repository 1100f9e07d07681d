using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.GPA.GolfCourse
{
    /// <summary>
    /// Course detail with its season; CourseNumber is nullable, so a course may have no number.
    /// </summary>
    [DataContract]
    public class CourseDetailResponse
    {
        /// <summary>
        /// Season information for the course.
        /// </summary>
        [DataMember]
        public CourseDetailSeason Season { get; set; }

        /// <summary>
        /// Identifier of the Course.
        /// </summary>
        [DataMember]
        public string CourseId { get; set; }

        /// <summary>
        /// Name of the Course.
        /// </summary>
        [DataMember]
        public string CourseName { get; set; }

        /// <summary>
        /// Status of the course.
        /// </summary>
        [DataMember]
        public string CourseStatus { get; set; }

        /// <summary>
        /// CNumber of the course as used by CSA for nedap.
        /// </summary>
        [DataMember]
        public int? CourseNumber { get; set; }

        /// <summary>
        /// City of the Course.
        /// </summary>
        [DataMember]
        public string CourseCity { get; set; }

        /// <summary>
        /// State of the Course.
        /// </summary>
        [DataMember]
        public string CourseState { get; set; }
    }
}
