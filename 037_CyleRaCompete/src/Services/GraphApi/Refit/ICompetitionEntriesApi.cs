/*
 * Declares the entry calls again on the /api/v2/compete routes. Joining is a POST to entries, the
 * caller's entries come from myEntries directly under the competition, and disqualify puts the
 * customer id before the action segment. Every call except the paged listing carries the
 * CustomerTokenHeader attribute.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Golf.Abstractions;
using Golf.Abstractions.Paging;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using Refit;

namespace CyleRa.Compete.Services.GraphApi.Refit
{
    public interface ICompetitionEntriesApi
    {
        [CustomerTokenHeader]
        [Post("/api/v2/compete/competitions/{competitionId}/divisions/{divisionId}/entries")]
        Task<ResponseWrapper<CompetitionDivisionEntry>> CreateCompetitionEntryAsync(int competitionId, int divisionId, [Body]EnterCompetitionRequest request);

        [CustomerTokenHeader]
        [Get("/api/v2/compete/competitions/{competitionId}/myEntries")]
        Task<ResponseWrapper<IList<CompetitionDivisionEntry>>> GetMyCompetitionEntriesAsync(int competitionId);

        /// <summary>
        /// The parameters not named in the template go into the query string, and a null
        /// isWithdrawn or isDisqualified is omitted, so the listing can be narrowed by either flag.
        /// </summary>
        [Get("/api/v2/compete/competitions/{competitionId}/divisions/{divisionId}/entries?")]
        Task<ResponseWrapper<PagingResult<CompetitionDivisionEntry>>> GetAllCompetitionEntriesAsync(int competitionId, int divisionId, int page, int recordsPerPage, bool? isWithdrawn, bool? isDisqualified);

        [CustomerTokenHeader]
        [Put("/api/v2/compete/competitions/{competitionId}/divisions/{divisionId}/entries/withdraw")]
        Task<ResponseWrapper<CompetitionDivisionEntry>> WithdrawCompetitionEntryAsync(int competitionId, int divisionId);

        /// <summary>
        /// The order here is entries/{customerId}/disqualify, the reverse of
        /// Disqualify/{customerId} in the other declaration of this interface.
        /// </summary>
        [CustomerTokenHeader]
        [Put("/api/v2/compete/competitions/{competitionId}/divisions/{divisionId}/entries/{customerId}/disqualify")]
        Task<ResponseWrapper<CompetitionDivisionEntry>> DisqualifyCompetitionEntryAsync(int competitionId, int divisionId, string customerId);

    }
}
