using CyleRa.Services.Graph.Abstractions.V2.Models.Search;

namespace CyleRa.Compete.Services.GraphApi.Models
{
    /// <summary>
    /// Base for SearchQuery which contains GraphApi paging Parameters
    /// Page: Current Page
    /// RecordsPerPage: Records per page.
    /// </summary>
    public class SearchQuery
    {
        /// <summary>
        /// Pages start at 1. Page 2 with 10 per page covers records 11 to 20.
        /// </summary>
        public int Page { get; set; } = 1;
        public int RecordsPerPage { get; set; } = 10;
    }

    public class GeoSearchQuery : SearchQuery
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        /// <summary>
        /// Default radius is 5 miles around the given point.
        /// </summary>
        public float Distance { get; set; } = 5f;
        public DistanceUnit Unit { get; set; } = DistanceUnit.Miles;
    }
}
