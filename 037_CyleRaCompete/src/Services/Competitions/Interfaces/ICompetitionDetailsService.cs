/*
 * Adds calls to the competition service that load a competition as CompetitionMetadata and compute
 * the CompetitionAction flags open to a given customer.
 */
using System.Threading.Tasks;
using CyleRa.Compete.Services.Competitions.Models;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;

namespace CyleRa.Compete.Services.Competitions.Interfaces
{
    public interface ICompetitionDetailsService : ICompetitionsService
    {
        /// <summary>
        /// Overloads find the competition by id, by search code, or from an already loaded detail.
        /// </summary>
        Task<CompetitionMetadata> GetCompetitionDetailsAsync(int competitionId, bool fetchDivisionDetails = false, int? entriesToFetch = null);
        Task<CompetitionMetadata> GetCompetitionDetailsAsync(string searchCode, bool fetchDivisionDetails = false, int? entriesToFetch = null);
        Task<CompetitionMetadata> GetCompetitionDetailsAsync(CompetitionDetail competition, bool fetchDivisionDetails = false, int? entriesToFetch = null);

        Task<CompetitionAction> GetAvailableActions(CompetitionMetadata competitionDetails, string customerId);
    }
}
