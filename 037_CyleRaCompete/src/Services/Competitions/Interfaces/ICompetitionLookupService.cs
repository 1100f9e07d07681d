/*
 * Looks up the user's own competitions or nearby ones, each result turned into
 * CompetitionMetadata. The two listing calls return a PagingResult, while the state-and-country
 * search returns the found and suggested lists together.
 */
using System.Threading.Tasks;
using Golf.Abstractions.Paging;
using CyleRa.Compete.Services.Competitions.Models;
using CyleRa.Compete.Services.Competitions.Requests;
using CyleRa.Compete.Services.GraphApi.Models;

namespace CyleRa.Compete.Services.Competitions.Interfaces
{
    public interface ICompetitionLookupService
    {
        Task<PagingResult<CompetitionMetadata>> GetMyCompetitionsAsync(CompetitionLookupQuery lookupQuery);

        Task<PagingResult<CompetitionMetadata>> GetNearbyCompetitionsAsync(NearbyCompetitionSearch searchQuery);

        /// <summary>
        /// Overload taking the Graph API search query instead of a NearbyCompetitionSearch.
        /// </summary>
        Task<PagingResult<CompetitionMetadata>> GetNearbyCompetitionsAsync(GraphCompetitionSearchQuery searchQuery);

        /// <summary>
        /// The found and the suggested competitions, each as metadata in the order the service gave.
        /// </summary>
        Task<CompetitionsSearchByStateCountResult<CompetitionMetadata>> SearchNearbyCompetitionsByStateAndCountry(CompetitionsSearchByStateCountRequest request);
    }
}
