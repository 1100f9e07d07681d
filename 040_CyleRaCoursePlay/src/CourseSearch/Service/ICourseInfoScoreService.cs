namespace CyleRa.CoursePlay.CourseSearch.Service
{
    using System.Threading.Tasks;
    using CyleRa.CoursePlay.CourseSearch.Model;
    using CyleRa.CoursePlay.Service.Model;

    /// <summary>
    /// The course data service's course list, details, scorecard and tees.
    /// </summary>
    public interface ICourseInfoScoreService
    {
        Task<CourseListResponse> GetCourseListAsync(CourseListRequest request, string apiKey, string apiSecret = "", string timestamp = "");

        Task<CourseDetail> GetCourseDetailAsync(CourseIdRequest request, string apiKey, string apiSecret = "", string timestamp = "");

        Task<ScorecardResponse> GetScorecardDetailAsync(CourseIdRequest request, string apiKey, string apiSecret = "", string timestamp = "");

        Task<TeeResponse> GetTeeDetailAsync(CourseIdRequest request, string apiKey, string apiSecret = "", string timestamp = "");
    }
}
