/*
 * Aggregated review figures reached through IxraNexInfo.ReviewSummary: identifiers, submission
 * times, counts and per-category ratings.
 */
namespace CyleRa.CoursePlay.Service.CourseHoleLookup.CourseSearch.Model.V2.Scoring.GolfCourses
{
    public class IxraNexReviewSummary
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string ReviewUrl { get; set; }
        /// <summary>
        /// Submission times stay as strings and are not parsed into date types.
        /// </summary>
        public string FirstSubmissionTime { get; set; }
        public string LastSubmissionTime { get; set; }
        public float? OverallRating { get; set; }
        /// <summary>
        /// Counts are non-nullable ints, so a course with no reviews reads as 0.
        /// </summary>
        public int RatingsCount { get; set; }
        public int RecommendedCount { get; set; }
        public float? ThreeMonthChangeInOverallRating { get; set; }
        /// <summary>
        /// Category scores are nullable floats, so a missing score is distinct from 0.
        /// </summary>
        public float? CourseConditions { get; set; }
        public float? CourseLayout { get; set; }
        public float? OverallFacilitiesCondition { get; set; }
        public float? Pace { get; set; }
        public float? StaffFriendliness { get; set; }
        public float? ValueForTheMoney { get; set; }
        public float? CourseDifficulty { get; set; }
    }
}
