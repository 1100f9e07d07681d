/*
 * Holds aggregate review data for a course: the span of submission times, counts, and ratings by
 * category. The ratings are float?, where null means no value. RatingsCount and RecommendedCount
 * are plain ints that default to 0.
 */
using System;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse
{
    [DataContract]
    public class IxraNexReviewSummary
    {
        [DataMember]
        public string Id { get; set; }
        [DataMember]
        public string Name { get; set; } 
        [DataMember]
        public string ReviewUrl { get; set; }
        /// <summary>
        /// Both submission times are nullable, so a summary with no submissions can leave them
        /// null.
        /// </summary>
        [DataMember]
        public DateTime? FirstSubmissionTime { get; set; }
        [DataMember]
        public DateTime? LastSubmissionTime { get; set; }
        [DataMember]
        public float? OverallRating { get; set; }
        [DataMember]
        public int RatingsCount { get; set; }
        [DataMember]
        public int RecommendedCount { get; set; }
        /// <summary>
        /// This is a signed float, so a rating that fell over the period shows as a negative value.
        /// </summary>
        [DataMember]
        public float? ThreeMonthChangeInOverallRating { get; set; }
        [DataMember]
        public float? CourseConditions { get; set; }
        [DataMember]
        public float? CourseLayout { get; set; }
        [DataMember]
        public float? OverallFacilitiesCondition { get; set; }
        [DataMember]
        public float? Pace { get; set; }
        [DataMember]
        public float? StaffFriendliness { get; set; }
        [DataMember]
        public float? ValueForTheMoney { get; set; }
        [DataMember]
        public float? CourseDifficulty { get; set; }
    }
}
