using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.GPA.GolfCourse
{
    /// <summary>
    /// Season bounds are month/day strings with no year, so they apply the same way every year.
    /// </summary>
    [DataContract]
    public class CourseDetailSeason
    {
        /// <summary>
        /// Name of the Season.
        /// </summary>
        [DataMember]
        public string SeasonName { get; set; }

        /// <summary>
        /// Date the Season is Valid From: in m/d format, like 4/1.
        /// </summary>
        [DataMember]
        public string SeasonStartDate { get; set; }

        /// <summary>
        /// Date the Season is Valid To: in m/d format, like 10/31.
        /// </summary>
        [DataMember]
        public string SeasonEndDate { get; set; }

        /// <summary>
        /// Whether or not the season is the whole year (IF YES, CAN SET THE SEASON Valid From: TO 1/1 AND MAKE THE SEASON Valid To: 12/31 FOR NEDAP).
        /// </summary>
        [DataMember]
        public bool IsAllYear { get; set; }
    }
}
