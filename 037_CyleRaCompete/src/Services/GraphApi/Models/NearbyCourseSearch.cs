/*
 * Nearby course search: coordinates and radius from GeoSearchQuery, narrowed by name and hole
 * filter.
 */
using CyleRa.Services.Graph.Abstractions.V2.Models.Search.Params;

namespace CyleRa.Compete.Services.GraphApi.Models
{
    public class NearbyCourseSearch : GeoSearchQuery
    {
        public string CourseName { get; set; }

        public HoleFilter? HoleFilter { get; set; }
    }
}
