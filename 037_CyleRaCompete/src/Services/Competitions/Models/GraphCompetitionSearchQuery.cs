namespace CyleRa.Compete.Services.Competitions.Models
{
    /// <summary>
    /// The complete search query used for executing external API requests.
    /// </summary>
    public class GraphCompetitionSearchQuery : CyleRa.Services.Graph.Abstractions.V2.Contracts.Competition.SearchCompetitionsByGeoLocationRequest
    {
        /// <summary>
        /// [Optional] The customer ID (Cloud ID) to use for the search which will exclude competitions this customer has already entered.
        /// </summary>
        public string CustomerIdFilter { get; set; }

        /// <summary>
        /// [Optional] The maximum number of competition entries to retrieve for each returned competition.
        /// </summary>
        public int? EntriesToFetch { get; set; }
    }
}
