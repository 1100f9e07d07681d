/*
 * Describes Refit calls for competition entries on the /v2/Competitions routes, which spell the
 * path segment Entrees. The calls join a division, list the caller's own entries, page through all
 * entries in a division, withdraw, and disqualify a customer. Each call returns its payload inside
 * a ResponseWrapper.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition;
using Golf.Abstractions;
using Golf.Abstractions.Paging;
using Refit;

namespace CyleRa.Compete.Services.GraphApi.Refit
{
    [Headers("Accept: application/json")]
    [Preserve(AllMembers = true)]
    public interface ICompetitionEntriesApi
    {
        /// <summary>
        /// Joining is a PUT, and the EnterCompetitionRequest is serialized as the body.
        /// </summary>
        [Put("/v2/Competitions/{competitionId}/Divisions/{divisionId}/Entrees")]
        Task<ResponseWrapper<CompetitionDivisionEntry>> CreateCompetitionEntryAsync(
            [AliasAs("competitionId")] int competitionId,
            [AliasAs("divisionId")] int divisionId,
            [Body] EnterCompetitionRequest request);

        /// <summary>
        /// Takes only the competition id; the route has no division segment.
        /// </summary>
        [Get("/v2/Competitions/{competitionId}/Divisions/Entrees/MyEntrees")]
        Task<ResponseWrapper<IList<CompetitionDivisionEntry>>> GetMyCompetitionEntriesAsync(
            [AliasAs("competitionId")] int competitionId);

        /// <summary>
        /// page, recordsPerPage, isWithdrawn and isDisqualified are not in the template, so Refit
        /// sends them as query parameters and leaves out a null filter.
        /// </summary>
        [Get("/v2/Competitions/{competitionId}/Divisions/{divisionId}/Entrees")]
        Task<ResponseWrapper<PagingResult<CompetitionDivisionEntry>>> GetAllCompetitionEntriesAsync(
            [AliasAs("competitionId")] int competitionId,
            [AliasAs("divisionId")] int divisionId,
            int page,
            int recordsPerPage,
            bool? isWithdrawn,
            bool? isDisqualified);

        /// <summary>
        /// No body or customer id is sent; only the two route ids appear in the request.
        /// </summary>
        [Put("/v2/Competitions/{competitionId}/Divisions/{divisionId}/Entrees/Withdraw")]
        Task<ResponseWrapper<CompetitionDivisionEntry>> WithdrawCompetitionEntryAsync(
            [AliasAs("competitionId")] int competitionId,
            [AliasAs("divisionId")] int divisionId);

        /// <summary>
        /// customerId is a string placed as the last path segment, after Disqualify.
        /// </summary>
        [Put("/v2/Competitions/{competitionId}/Divisions/{divisionId}/Entrees/Disqualify/{customerId}")]
        Task<ResponseWrapper<CompetitionDivisionEntry>> DisqualifyCompetitionEntryAsync(
            [AliasAs("competitionId")] int competitionId,
            [AliasAs("divisionId")] int divisionId,
            [AliasAs("customerId")] string customerId);
    }
}
