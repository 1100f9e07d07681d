namespace CyleRa.Compete.Services.Competitions.Models
{
    /// <summary>
    /// Simplest version of searching for competitions that the current user is allowed to see.
    /// </summary>
    public class NearbyCompetitionSearch : CyleRa.Compete.Services.GraphApi.Models.GeoSearchQuery
    {
        /// <summary>
        /// [Optional] The customer ID (Cloud ID) to use for the search which will exclude competitions this customer has already entered.
        /// </summary>
        public string CustomerIdFilter { get; set; }
    }
}
