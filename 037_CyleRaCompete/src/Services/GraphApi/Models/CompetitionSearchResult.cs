namespace CyleRa.Compete.Services.GraphApi.Models
{
    using System.Collections.Generic;
    using System.Linq;

    using Golf.Abstractions.Paging;
    using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
    using CyleRa.Services.Graph.Abstractions.V2.Models.Search;

    /// <summary>
    /// A competition search result
    /// </summary>
    public class CompetitionSearchResult : PagedSearchResultSet<DistanceSortSearchResult<CompetitionDetail>, CompetitionDetail>
    {
        /// <inheritdoc />
        public CompetitionSearchResult(Paging paging, List<DistanceSortSearchResult<CompetitionDetail>> items
          ,long totalRecords, List<SortParameter> sort)
          : base(paging, items, totalRecords, sort)
        {
        }
    }

    /// <summary>
    /// Distance Sort search extensions
    /// </summary>
    public static class CompetitionSearchResultExtensions
    {
        /// <summary>
        /// Gets distance sorted results from the result set object
        /// </summary>
        /// <param name="searchResults">The <see cref="CompetitionSearchResult"/></param>
        /// <returns>A list of <see cref="DistanceSortSearchResult{T}"/> competitions</returns>
        public static IList<DistanceSortSearchResult<CompetitionDetail>> GetDistanceSortResults(this CompetitionSearchResult searchResults)
        {
            // Returns null, not an empty list, when searchResults or its Items is null. OrderBy is
            // stable, so items with distances 5, 2a, 2b come back as 2a, 2b, 5.
            var distanceSorted = searchResults?.Items?.OrderBy(x => x.Distance).ToList();

            return distanceSorted;
        }

        /// <summary>
        /// Gets the competition results from the result set object
        /// </summary>
        /// <param name="searchResults">The <see cref="CompetitionSearchResult"/></param>
        /// <returns>A list of competitions</returns>
        public static IList<CompetitionDetail> GetCompetitionResults(this CompetitionSearchResult searchResults)
        {
            // Sorting must run before Select, because the projected CompetitionDetail no longer
            // carries Distance. A null searchResults or Items yields null.
            var distanceSorted = searchResults?.Items?.OrderBy(x => x.Distance).Select(x => x.Data).ToList();

            return distanceSorted;
        }
    }
}
