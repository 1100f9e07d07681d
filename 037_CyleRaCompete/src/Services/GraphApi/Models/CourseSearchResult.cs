/*
 * Holds one page of golf courses found by a distance-sorted search and offers helpers that order
 * that page nearest first. Both helpers sort by Distance ascending. One keeps the distance wrapper
 * and the other returns only the course data. A null result or null Items gives null.
 */
using Golf.Abstractions.Paging;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfCourse;
using CyleRa.Services.Graph.Abstractions.V2.Models.Search;
using System.Collections.Generic;
using System.Linq;

namespace CyleRa.Compete.Services.GraphApi.Models
{
    public class CourseSearchResult : PagingResult<DistanceSortSearchResult<GolfCourse>>
    {
        public CourseSearchResult(Paging paging, List<DistanceSortSearchResult<GolfCourse>> items, long totalRecords)
            : base(paging, items, totalRecords)
        {
        }
    }

    public static class CourseSearchResultExtensions
    {
        public static IList<DistanceSortSearchResult<GolfCourse>> GetDistanceSortResults(this CourseSearchResult searchResults)
        {
            // OrderBy is a stable sort, so courses at equal distance keep the order the page had.
            return searchResults?.Items?.OrderBy(x => x.Distance).ToList();
        }
        public static IList<GolfCourse> GetGolfCourseResults(this CourseSearchResult searchResults)
        {
            // Sorting happens before Select, because the distance is lost once only Data is kept.
            return searchResults?.Items?.OrderBy(x => x.Distance).Select(x => x.Data).ToList();
        }
    }
}
