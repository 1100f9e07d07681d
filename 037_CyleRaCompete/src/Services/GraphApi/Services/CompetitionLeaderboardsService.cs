/*
 * Passes competition leaderboard and favourite-golfer requests straight to an injected
 * ICompetitionLeaderboardsApi client for ICompetitionLeaderboardsService. Each method wraps one
 * client call in a lambda for the inherited GetHttpRequestResult. The add and remove methods await
 * that call only for completion. Paging values and identifiers flow through without checks or
 * changes.
 */
using System;
using System.Threading.Tasks;
using Golf.Abstractions;
using Golf.Abstractions.Paging;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.GraphApi.Refit;
using CyleRa.Services.Graph.Abstractions.V1.Models.Customer;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Competition;
using CyleRa.Services.Graph.Abstractions.V2.Models.Competition.LeaderBoard;

namespace CyleRa.Compete.Services.GraphApi.Services
{
    public class CompetitionLeaderboardsService : BaseGraphService, ICompetitionLeaderboardsService
    {
        #region Protected Properties

        protected ICompetitionLeaderboardsApi CompetitionLeaderboardsApi { get; }

        #endregion

        #region Constructors

        public CompetitionLeaderboardsService(ICompetitionLeaderboardsApi competitionLeaderboardsApi)
        {
            // Null clients are rejected up front, so every method can use the property directly.
            CompetitionLeaderboardsApi = competitionLeaderboardsApi ?? throw new ArgumentNullException(nameof(competitionLeaderboardsApi));
        }

        #endregion

        #region ICompetitionLeaderboardsService Members

        /// <summary>
        /// The page is typed with the base class IndividualLeaderBoardEntryBase, so its items may
        /// be instances of derived entry types. roundId is forwarded alongside the division and
        /// paging settings.
        /// </summary>
        public async Task<PagingResult<IndividualLeaderBoardEntryBase>> GetCompetitionLeaderboardAsync(int competitionId, int divisionId, int roundId, int page, int recordsPerPage)
        {
            return await GetHttpRequestResult(async () => await CompetitionLeaderboardsApi.GetCompetitionLeaderboardAsync(competitionId, divisionId, roundId, page, recordsPerPage));
        }

        public async Task AddFavoriteGolferAsync(int competitionId, CreateCompetitionFavoriteGolferRequest request)
        {
            await GetHttpRequestResult(async () => await CompetitionLeaderboardsApi.AddFavoriteGolferAsync(competitionId, request));
        }

        /// <summary>
        /// The golfer to remove is identified by a customer id string, not by the request object
        /// used when adding one.
        /// </summary>
        public async Task RemoveFavoriteGolferAsync(int competitionId, string playerCustomerId)
        {
            await GetHttpRequestResult(async () => await CompetitionLeaderboardsApi.RemoveFavoriteGolferAsync(competitionId, playerCustomerId));
        }

        public async Task<PagingResult<CustomerProfileSummary>> GetCompetitionFavoriteGolfersAsync(int competitionId, int page, int recordsPerPage)
        {
            return await GetHttpRequestResult(async () => await CompetitionLeaderboardsApi.GetCompetitionFavoriteGolfersAsync(competitionId, page, recordsPerPage));
        }

        #endregion
    }
}
