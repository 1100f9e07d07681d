/*
 * Fetches golf courses, course details, hole features and course searches through the injected API
 * client, wrapping each request in the base class's GetHttpRequestResult. Course and detail
 * lookups are stored per course id in two concurrent dictionaries that live as long as the service
 * instance, while hole features and location searches go to the API on every call. Name searches
 * run through a nested search helper created with result caching turned on. That helper also
 * handles cancellation and decides whether a name query is valid.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.GraphApi.Models;
using CyleRa.Compete.Services.GraphApi.Refit;
using CyleRa.Compete.Library;

namespace CyleRa.Compete.Services.GraphApi.Services
{
    public class GolfCoursesService : BaseGraphService, IGolfCoursesService, IGolfCourseSearchService
    {
        protected IGolfCoursesApi GolfCoursesApi { get; }
        /// <summary>
        /// Keyed by course id. Entries are only ever added here, never removed, so each distinct id
        /// fetched stays in memory for the life of the service.
        /// </summary>
        protected ConcurrentDictionary<int, CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse.GolfCourse> GolfCourseCache { get; }
        protected ConcurrentDictionary<int, CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse.GolfCourseDetail> GolfCourseDetailCache { get; }
        protected GolfCourseSearchService CourseSearchService { get; }

        public GolfCoursesService(IGolfCoursesApi golfCoursesApi)
        {
            // Failing fast here means every later method can use the API client without a null
            // check.
            GolfCoursesApi = golfCoursesApi ?? throw new ArgumentNullException(nameof(golfCoursesApi));
            GolfCourseCache = new ConcurrentDictionary<int, CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse.GolfCourse>();
            GolfCourseDetailCache = new ConcurrentDictionary<int, CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse.GolfCourseDetail>();

            // NOTE: Enable search result caching
            CourseSearchService = new GolfCourseSearchService { CacheResults = true };
        }

        public async Task<CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse.GolfCourse> GetGolfCourseAsync(int golfCourseId)
        {
            // NOTE: Golf courses can be cached because they will never change.
            if (GolfCourseCache.TryGetValue(golfCourseId, out var course))
            {
                return course;
            }

            // Two concurrent callers asking for the same uncached id can both reach the API.
            // TryAdd keeps whichever result arrives first, and the other caller still gets its own
            // copy back.
            CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse.GolfCourse result = await GetHttpRequestResult(async () 
                => await GolfCoursesApi.GetGolfCourseAsync(golfCourseId));

            // Null results are not stored, so a course that failed to load or was not found is
            // requested again on the next call.
            if (result != null)
            {
                GolfCourseCache.TryAdd(golfCourseId, result);
            }

            return result;
        }

        public async Task<CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse.GolfCourseDetail> GetGolfCourseDetailAsync(int golfCourseId)
        {
            // NOTE: Golf courses can be cached because they will never change.
            if (GolfCourseDetailCache.TryGetValue(golfCourseId, out var course))
            {
                return course;
            }

            // Same lookup-then-fetch pattern as GetGolfCourseAsync, but it uses its own cache, so
            // having the course does not imply having its detail.
            CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse.GolfCourseDetail result = await GetHttpRequestResult(async () 
                => await GolfCoursesApi.GetGolfCourseDetailAsync(golfCourseId));

            if (result != null)
            {
                GolfCourseDetailCache.TryAdd(golfCourseId, result);
            }

            return result;
        }

        public async Task<HoleFeatures> GetGolfCourseHoleFeaturesAsync(int golfCourseId)
        {
            // NOTE: Hole features are not cached and are fetched on every call.
            var features = await GetHttpRequestResult(async () => await GolfCoursesApi.GetGolfCourseHoleFeaturesAsync(golfCourseId));

            var result = new HoleFeatures();

            // NOTE: Convert from a list to a dictionary based on the HoleNumber
            foreach (var feature in (features ?? new List<CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse.HoleFeature>()))
            {
                // HoleNumber is cast to int so it can serve as the key, letting callers look up a
                // feature by hole number.
                result.Add((int)feature.HoleNumber, feature);
            }

            return result;
        }

        public async Task<CourseSearchResult> SearchGolfCoursesAsync(NearbyCourseSearch searchQuery)
        {
            if (searchQuery == null)
            {
                throw new ArgumentNullException(nameof(searchQuery));
            }

            // Location searches pass every query field straight to the API, with no caching or
            // query validation.
            var results = await GetHttpRequestResult(async () => await GolfCoursesApi.SearchGolfCoursesByLocationAsync(
                searchQuery.Page,
                searchQuery.RecordsPerPage,
                searchQuery.CourseName,
                searchQuery.Latitude,
                searchQuery.Longitude,
                searchQuery.Distance,
                searchQuery.Unit,
                searchQuery.HoleFilter));

            return results;
        }

        public async Task<CourseSearchResult> SearchGolfCoursesAsync(NamedCourseSearch searchQuery)
        {
            if (searchQuery == null)
            {
                throw new ArgumentNullException(nameof(searchQuery));
            }

            // NOTE: Named course searches are filtered by the current region's ISO country code.
            string countryCode = RegionInfo.CurrentRegion?.TwoLetterISORegionName;

            // The HTTP call is handed over as a delegate rather than a finished result, so the
            // request runs only when the search helper invokes it. This allows the helper to
            // answer from cached results instead.
            CourseSearchResult results = await CourseSearchService.SearchAsync(searchQuery?.CourseName, async () 
                => await GetHttpRequestResult(async () => await GolfCoursesApi.SearchGolfCoursesByNameAsync(
                searchQuery.Page,
                searchQuery.RecordsPerPage,
                searchQuery.CourseName,
                countryCode,
                searchQuery.HoleFilter)));

            return results;
        }

        public void CancelCourseSearch()
        {
            // Cancellation goes only to the name-search helper. Location searches and
            // single-course fetches are not affected.
            CourseSearchService.CancelSearch();
        }

        public bool IsValidSearchQuery(SearchQuery searchQuery)
        {
            // Queries start out valid, so every search type other than NamedCourseSearch is
            // accepted without inspection.
            bool result = true;

            // NOTE: A named course search is the only queried ran on every keystroke.
            if (searchQuery is NamedCourseSearch namedSearch)
            {
                result = CourseSearchService.IsValidQuery(namedSearch?.CourseName);
            }

            return result;
        }

        /// <summary>
        /// GetItemCount treats a null result or a null Items list as zero. For example, a null
        /// result gives (null).GetValueOrDefault(), which is 0, and a result with three items gives
        /// 3.
        /// </summary>
        public class GolfCourseSearchService : BasicSearchService<CourseSearchResult>
        {
            /// <summary>
            /// Return the total count of results in the search result.
            /// </summary>
            /// <param name="result">The search result.</param>
            /// <returns>A count of results in the search result.</returns>
            protected override int GetItemCount(CourseSearchResult result)
                => (result?.Items?.Count).GetValueOrDefault();
        }
    }
}
