/*
 * Search by course name, with paging from SearchQuery and an optional hole filter.
 */
using CyleRa.Services.Graph.Abstractions.V2.Models.Search.Params;

namespace CyleRa.Compete.Services.GraphApi.Models
{
    public class NamedCourseSearch : SearchQuery
    {
        public string CourseName { get; set; }
        public HoleFilter? HoleFilter { get; set; } = default;
    }
}
