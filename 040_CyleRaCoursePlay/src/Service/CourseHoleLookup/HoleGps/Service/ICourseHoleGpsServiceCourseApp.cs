namespace CyleRa.CoursePlay.Service.CourseHoleLookup.HoleGps.Service
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using CyleRa.CoursePlay.HoleGps.Model;

    /// <summary>
    /// GPS feature lookup for the holes of one course, scoped to the calling application.
    /// </summary>
    public interface ICourseHoleGpsServiceCourseApp
    {
        /// <summary>
        /// Get course Hole Gps
        /// </summary>
        /// <param name="applicationId">The application identifier.</param>
        /// <param name="golfCourseId">The golf course identifier.</param>
        /// <returns>Holefeature info</returns>
        Task<IEnumerable<HoleFeaturesInfo>> GetCourseHoleFeaturesAsync(int applicationId, int golfCourseId);
    }
}
