/*
 * Declares two Refit clients for a course data service: one for course lists, details, scorecards
 * and tees, and one for hole GPS data. Each call posts a JSON request body to a route that carries
 * the api key, secret and timestamp as path segments between fixed segments. Each interface also
 * implements its plain service interface by forwarding every member to the matching
 * Refit-attributed method, so code holding only ICourseInfoScoreService or ICourseHoleGpsService
 * reaches the same HTTP calls.
 */
namespace CyleRa.CoursePlay.Service.Refit
{
    using System.Threading.Tasks;
    using CourseSearch.Model;
    using CourseSearch.Service;
    using HoleGps.Model;
    using HoleGps.Service;
    using global::Refit;
    using Service.Model;

    /// <summary>
    /// Refit implements the attributed methods; the explicit members at the end carry their own
    /// bodies and simply call into them.
    /// </summary>
    public interface ICourseInfoScoreServiceRefitCyleRa : ICourseInfoScoreService
    {
        /// <summary>
        /// The three AliasAs names fill the matching route placeholders; 1.1, 2.0, HmacSHA256 and
        /// JSON are literal segments shared by every route in this file.
        /// </summary>
        [Post("/rest/action/CourseList/{apiKey}/1.1/2.0/HmacSHA256/{apiSecret}/{timestamp}/JSON")]
        Task<CourseListResponse> GetCourseListAsync(
            [Body(BodySerializationMethod.Json)] CourseListRequest request,
            [AliasAs("apiKey")] string apiKey,
            [AliasAs("apiSecret")] string apiSecret = "",
            [AliasAs("timestamp")] string timestamp = "");

        /// <summary>
        /// Same route shape as the list call; only the action name and the request and response
        /// types differ.
        /// </summary>
        [Post("/rest/action/CourseDetails/{apiKey}/1.1/2.0/HmacSHA256/{apiSecret}/{timestamp}/JSON")]
        Task<CourseDetail> GetCourseDetailAsync(
            [Body(BodySerializationMethod.Json)] CourseIdRequest request,
            [AliasAs("apiKey")] string apiKey,
            [AliasAs("apiSecret")] string apiSecret = "",
            [AliasAs("timestamp")] string timestamp = "");

        /// <summary>
        /// Takes the same CourseIdRequest as the detail call but returns a ScorecardResponse.
        /// </summary>
        [Post("/rest/action/CourseScorecardDetails/{apiKey}/1.1/2.0/HmacSHA256/{apiSecret}/{timestamp}/JSON")]
        Task<ScorecardResponse> GetScorecardDetailAsync(
            [Body(BodySerializationMethod.Json)] CourseIdRequest request,
            [AliasAs("apiKey")] string apiKey,
            [AliasAs("apiSecret")] string apiSecret = "",
            [AliasAs("timestamp")] string timestamp = "");

        [Post("/rest/action/CourseTeeDetails/{apiKey}/1.1/2.0/HmacSHA256/{apiSecret}/{timestamp}/JSON")]
        Task<TeeResponse> GetTeeDetailAsync(
            [Body(BodySerializationMethod.Json)] CourseIdRequest request,
            [AliasAs("apiKey")] string apiKey,
            [AliasAs("apiSecret")] string apiSecret = "",
            [AliasAs("timestamp")] string timestamp = "");

        // Calls through ICourseInfoScoreService go to the requests above.
        Task<CourseListResponse> ICourseInfoScoreService.GetCourseListAsync(CourseListRequest request, string apiKey, string apiSecret, string timestamp) => GetCourseListAsync(request, apiKey, apiSecret, timestamp);
        /// <summary>
        /// The base interface passes all four arguments, so the defaults on the Refit methods only
        /// apply to callers using this interface directly.
        /// </summary>
        Task<CourseDetail> ICourseInfoScoreService.GetCourseDetailAsync(CourseIdRequest request, string apiKey, string apiSecret, string timestamp) => GetCourseDetailAsync(request, apiKey, apiSecret, timestamp);
        Task<ScorecardResponse> ICourseInfoScoreService.GetScorecardDetailAsync(CourseIdRequest request, string apiKey, string apiSecret, string timestamp) => GetScorecardDetailAsync(request, apiKey, apiSecret, timestamp);
        Task<TeeResponse> ICourseInfoScoreService.GetTeeDetailAsync(CourseIdRequest request, string apiKey, string apiSecret, string timestamp) => GetTeeDetailAsync(request, apiKey, apiSecret, timestamp);
    }

    public interface ICourseHoleGpsServiceRefitCyleRa: ICourseHoleGpsService
    {
        /// <summary>
        /// Same route pattern as the course calls, under the CourseGPSDetails action.
        /// </summary>
        [Post("/rest/action/CourseGPSDetails/{apiKey}/1.1/2.0/HmacSHA256/{apiSecret}/{timestamp}/JSON")]
        Task<GpsResponse> GetCourseGpsAsync(
            [Body(BodySerializationMethod.Json)] CourseIdRequest request,
            [AliasAs("apiKey")] string apiKey,
            [AliasAs("apiSecret")] string apiSecret = "",
            [AliasAs("timestamp")] string timestamp = "");

        [Post("/rest/action/CourseGPSVectorDetails/{apiKey}/1.1/2.0/HmacSHA256/{apiSecret}/{timestamp}/JSON")]
        Task<GpsVectorResponse> GetCourseGpsVectorAsync(
            [Body(BodySerializationMethod.Json)] CourseIdRequest request,
            [AliasAs("apiKey")] string apiKey,
            [AliasAs("apiSecret")] string apiSecret = "",
            [AliasAs("timestamp")] string timestamp = "");

        // Calls through ICourseHoleGpsService go to the requests above.
        Task<GpsResponse> ICourseHoleGpsService.GetCourseGpsAsync(CourseIdRequest request, string apiKey, string apiSecret, string timestamp) => GetCourseGpsAsync(request, apiKey, apiSecret, timestamp);
        Task<GpsVectorResponse> ICourseHoleGpsService.GetCourseGpsVectorAsync(CourseIdRequest request, string apiKey, string apiSecret, string timestamp) => GetCourseGpsVectorAsync(request, apiKey, apiSecret, timestamp);
    }
}
