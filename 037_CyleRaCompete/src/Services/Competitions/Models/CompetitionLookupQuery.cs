using CyleRa.Compete.Services.GraphApi.Models;

namespace CyleRa.Compete.Services.Competitions.Models
{
    /// <summary>
    /// Parameters for looking up competitions.
    /// </summary>
    public class CompetitionLookupQuery : SearchQuery
    {
        /// <summary>
        /// Represents the scope of competitions to return.
        /// </summary>
        public CompetitionScope Scope { get; set; } = CompetitionScope.CurrentOrFuture;

        /// <summary>
        /// [Optional] The maximum number of competition entries to retrieve for each returned competition.
        /// </summary>
        public int? EntriesToFetch { get; set; }
    }
}
