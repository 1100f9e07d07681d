/*
 * Creates, lists, withdraws and disqualifies entries in a competition's divisions. An entry is
 * addressed by competition and division ids, and disqualification also names the customer.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Golf.Abstractions.Paging;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;

namespace CyleRa.Compete.Services.GraphApi.Interfaces
{
    public interface ICompetitionEntriesService
    {
        Task<CompetitionDivisionEntry> CreateCompetitionEntryAsync(int competitionId, int divisionId, EnterCompetitionRequest request);

        Task<IList<CompetitionDivisionEntry>> GetMyCompetitionEntriesAsync(int competitionId);
        /// <summary>
        /// Unlike the other calls here, returns one page of entries; the withdrawn and disqualified
        /// flags are optional filters.
        /// </summary>
        Task<PagingResult<CompetitionDivisionEntry>> GetAllCompetitionEntriesAsync(int competitionId, int divisionId, int page, int recordsPerPage, bool? isWithdrawn = null, bool? isDisqualified = null);
        /// <summary>
        /// Takes no customer id, unlike disqualification.
        /// </summary>
        Task<CompetitionDivisionEntry> WithdrawCompetitionEntryAsync(int competitionId, int divisionId);
        Task<CompetitionDivisionEntry> DisqualifyCompetitionEntryAsync(int competitionId, int divisionId, string customerId);
    }
}
