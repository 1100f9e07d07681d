namespace CyleRa.CoursePlay.CourseSearch.Service
{
    using System.Threading.Tasks;
    using CyleRa.CoursePlay.Service.CourseHoleLookup.CourseSearch.Model;
    using CyleRa.CoursePlay.Service.CourseHoleLookup.CourseSearch.Model.V2.Scoring.GolfCourses;

    /// <summary>
    /// Course search and course detail lookups for a given application.
    /// </summary>
    public interface ICourseAppsScoringService
    {
        /// <summary>
        /// Gets the course list.
        /// </summary>
        /// <param name="applicationId">The application identifier.</param>
        /// <param name="latitude">The latitude.</param>
        /// <param name="longitude">The longitude.</param>
        /// <param name="distance">The search radius.</param>
        /// <param name="unit">The distance unit.</param>
        /// <param name="page">The page to fetch.</param>
        /// <returns>
        /// Task List of Course.
        /// </returns>
        Task<CourseListResponseViewModel> GetCourseListAsync(int applicationId, decimal latitude, decimal longitude, float distance, int unit, int? page);

        /// <summary>
        /// Gets the course detail asynchronous.
        /// </summary>
        /// <param name="applicationId">The application identifier.</param>
        /// <param name="golfCourseId">The golf course identifier.</param>
        /// <returns>
        /// An instance of the Golf Course detail object
        /// </returns>
        Task<GolfCourseDetail> GetCourseDetailAsync(int applicationId, int golfCourseId);
    }
}
