using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.CoursePlay.CourseSearch.Service;
using CyleRa.CoursePlay.Service.CourseHoleLookup.HoleGps.Service;
using CyleRa.CoursePlay.Service.CourseHoleLookup.CourseSearch.Model;
using CyleRa.CoursePlay.Service.CourseHoleLookup.CourseSearch.Model.V2.Scoring.GolfCourses;
using CyleRa.CoursePlay.HoleGps.Model;
using Refit;

namespace CyleRa.Business.Services.CoursePlay
{
    /// <summary>
    /// Course list and course detail of the course app's GPS, under the application's routes.
    /// </summary>
    [Headers("Accept: application/json")]
    public interface ICourseAppsScoringServiceRefit : ICourseAppsScoringService
    {
        [Get("/applications/{applicationId}/courses")]
        new Task<CourseListResponseViewModel> GetCourseListAsync(int applicationId, decimal latitude, decimal longitude, float distance, int unit, int? page);

        [Get("/applications/{applicationId}/courses/{golfCourseId}")]
        new Task<GolfCourseDetail> GetCourseDetailAsync(int applicationId, int golfCourseId);
    }

    /// <summary>
    /// Hole features (greens, hazards) of a course of the course app.
    /// </summary>
    [Headers("Accept: application/json")]
    public interface ICourseHoleGpsServiceCourseAppRefit : ICourseHoleGpsServiceCourseApp
    {
        [Get("/applications/{applicationId}/courses/{golfCourseId}/holes")]
        new Task<IEnumerable<HoleFeaturesInfo>> GetCourseHoleFeaturesAsync(int applicationId, int golfCourseId);
    }
}
