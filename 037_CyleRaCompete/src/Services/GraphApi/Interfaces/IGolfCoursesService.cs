/*
 * Separates course search, which can be cancelled, from reading one course's summary, detail and
 * hole features by id. The full service includes the search calls.
 */
using System.Threading.Tasks;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;

namespace CyleRa.Compete.Services.GraphApi.Interfaces
{
    public interface IGolfCoursesService : IGolfCourseSearchService
    {
        Task<GolfCourse> GetGolfCourseAsync(int golfCourseId);
        Task<GolfCourseDetail> GetGolfCourseDetailAsync(int golfCourseId);
        Task<HoleFeatures> GetGolfCourseHoleFeaturesAsync(int golfCourseId);
    }

    public interface IGolfCourseSearchService
    {
        Task<CourseSearchResult> SearchGolfCoursesAsync(NearbyCourseSearch searchQuery);
        Task<CourseSearchResult> SearchGolfCoursesAsync(NamedCourseSearch searchQuery);
        /// <summary>
        /// Synchronous, unlike the searches, and takes the general SearchQuery type.
        /// </summary>
        bool IsValidSearchQuery(SearchQuery searchQuery);

        /// <summary>
        /// Cancels any in-flight searches
        /// </summary>
        void CancelCourseSearch();
    }
}
