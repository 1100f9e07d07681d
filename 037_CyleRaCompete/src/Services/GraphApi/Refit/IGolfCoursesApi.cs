/*
 * Declares the Refit client for v2 golf course data. It gets a course, its detail or its hole
 * features by numeric id, and runs paged course searches by location or by name. None of its
 * methods carry CustomerTokenHeader.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Golf.Abstractions;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Services.Graph.Abstractions.V2.Models.Search;
using CyleRa.Services.Graph.Abstractions.V2.Models.Search.Params;
using Refit;

namespace CyleRa.Compete.Services.GraphApi.Refit
{
    public interface IGolfCoursesApi
    {
        [Get("/api/v2/scoring/golfCourses/{golfCourseId}")]
        Task<ResponseWrapper<GolfCourse>> GetGolfCourseAsync(int golfCourseId);

        [Get("/api/v2/scoring/golfCourses/{golfCourseId}/detail?")]
        Task<ResponseWrapper<GolfCourseDetail>> GetGolfCourseDetailAsync(int golfCourseId);

        [Get("/api/v2/scoring/golfCourses/{golfCourseId}/holeFeatures?")]
        Task<ResponseWrapper<IList<HoleFeature>>> GetGolfCourseHoleFeaturesAsync(int golfCourseId);
        
        /// <summary>
        /// Only page and recordsPerPage are required. Each nullable filter left null is omitted
        /// from the query, so a call with no coordinates or distance sends only the paging values
        /// and any course name.
        /// </summary>
        [Get("/api/v2/scoring/golfCourses/search/geoCoordinate?")]
        Task<ResponseWrapper<CourseSearchResult>> SearchGolfCoursesByLocationAsync(int page
            , int recordsPerPage
            , string courseName = null
            , double? latitude = null
            , double? longitude = null
            , double? distance = null
            , DistanceUnit? unit = null
            , HoleFilter? holeFilter = null);

        /// <summary>
        /// Name search filters by country instead of coordinates and returns the same
        /// CourseSearchResult shape as the location search.
        /// </summary>
        [Get("/api/v2/scoring/golfCourses/search/name?")]
        Task<ResponseWrapper<CourseSearchResult>> SearchGolfCoursesByNameAsync(int page
            , int recordsPerPage
            , string courseName = null
            , string country = null
            , HoleFilter? holeFilter = null);
    }
}
