/*
 * Wraps the player round and shared scorecard endpoints of an injected API client, sending every
 * call through the inherited GetHttpRequestResult helper so each method gets the same result
 * handling. Most methods pass their arguments straight to the client. The two shared scorecard
 * reads work differently: they go through a cache keyed by scorecard id, which supplies an eTag to
 * the raw API call and then judges whether a resource can be taken from the response. The cache is
 * created once per service object, so repeated reads of the same scorecard on one instance share
 * its state.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Golf.Abstractions;
using Golf.Abstractions.Paging;
using CyleRa.Compete.Library.HttpResponse;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.GraphApi.Refit;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.PlayerRound;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.SharedScorecard;

namespace CyleRa.Compete.Services.GraphApi.Services
{
    public class PlayerRoundsService : BaseGraphService, IPlayerRoundsService
    {
        protected IPlayerRoundsApi PlayerRoundsApi { get; }

        /// <summary>
        /// Entries are keyed by shared scorecard id and hold the wrapped scorecard, so one
        /// scorecard's entry never answers for another. GetSharedScorecardAsync and
        /// RefreshSharedScorecardAsync both read and feed this same cache.
        /// </summary>
        protected HttpResourceCache<int, ResponseWrapper<SharedScorecard>> ScorecardCache { get; }

        public PlayerRoundsService(IPlayerRoundsApi playerRoundsApi)
        {
            PlayerRoundsApi = playerRoundsApi ?? throw new ArgumentNullException(nameof(playerRoundsApi));
            ScorecardCache = new HttpResourceCache<int, ResponseWrapper<SharedScorecard>>();
        }

        public async Task<Compete.Services.GraphApi.Models.PlayerRound> CreatePlayerRoundAsync(CreatePlayerRoundRequest request)
        {
            var result = await GetHttpRequestResult(async () => await PlayerRoundsApi.CreatePlayerRoundAsync(request));
            return result;
        }

        public async Task<Compete.Services.GraphApi.Models.PlayerRound> CreateGuestPlayerRoundAsync(int playerRoundId, AddGuestRoundRequest request)
        {
            var result = await GetHttpRequestResult(async () => await PlayerRoundsApi.CreateGuestPlayerRoundAsync(playerRoundId, request));
            return result;
        }

        /// <summary>
        /// competitionId stays null unless the caller supplies it, and it reaches the client
        /// unchanged.
        /// </summary>
        public async Task<Compete.Services.GraphApi.Models.PlayerRound> GetPlayerRoundDetailAsync(int playerRoundId, int? competitionId = null)
        {
            var result = await GetHttpRequestResult(async () => await PlayerRoundsApi.GetPlayerRoundAsync(playerRoundId, competitionId));
            return result;
        }

        public async Task<PagingResult<PlayerRoundSummary>> GetPlayerRoundsAsync(int page, int recordsPerPage, bool? finalizedRoundsOnly = null)
        {
            var result = await GetHttpRequestResult(async () => await PlayerRoundsApi.GetPlayerRoundsAsync(page, recordsPerPage, finalizedRoundsOnly));
            return result;
        }

        public async Task<Compete.Services.GraphApi.Models.PlayerRound> UpdatePlayerRoundAsync(int playerRoundId, EditPlayerRoundRequest request, int? competitionId = null)
        {
            // The client takes competitionId before the request body, the reverse of this method's
            // parameter order. Keep both orders in mind when adding or reordering arguments, since
            // mixing them up would misplace the request.
            var result = await GetHttpRequestResult(async () => await PlayerRoundsApi.UpdatePlayerRoundAsync(playerRoundId, competitionId, request));
            return result;
        }

        public async Task<Compete.Services.GraphApi.Models.PlayerRound> UpdatePlayerRoundHoleScoresAsync(int playerRoundId, SetHoleScoreRequest request, int? competitionId = null)
        {
            var result = await GetHttpRequestResult(async () => await PlayerRoundsApi.UpdatePlayerRoundHoleScoresAsync(playerRoundId, competitionId, request));
            return result;
        }

        public async Task<Compete.Services.GraphApi.Models.PlayerRound> ResetPlayerRoundHoleScoresAsync(int playerRoundId, ResetHoleScoresRequest request, int? competitionId = null)
        {
            var result = await GetHttpRequestResult(async () => await PlayerRoundsApi.ResetPlayerRoundHoleScoresAsync(playerRoundId, competitionId, request));
            return result;
        }

        public async Task<Compete.Services.GraphApi.Models.PlayerRound> FinalizePlayerRoundAsync(int playerRoundId, int? competitionId = null)
        {
            var result = await GetHttpRequestResult(async () => await PlayerRoundsApi.FinalizePlayerRoundAsync(playerRoundId, competitionId));
            return result;
        }

        public async Task<SharedScorecard> GetSharedScorecardAsync(int sharedScorecardId)
        {
            var result = await GetHttpRequestResult(async () =>
            {
                // The request is built by the cache, which passes its eTag for this scorecard id
                // into the raw API call.
                var response = await ScorecardCache.GetApiResponse(sharedScorecardId, eTag => PlayerRoundsApi.GetSharedScorecardRawAsync(eTag, sharedScorecardId));
                // The bool returned by TryGetResource is ignored here, so data is whatever the
                // cache assigned to the out value, even when it reports false. The helper then
                // turns that wrapper into the SharedScorecard result.
                ScorecardCache.TryGetResource(sharedScorecardId, response, out var data);
                return data;
            });

            return result;
        }

        public async Task<SharedScorecard> RefreshSharedScorecardAsync(int sharedScorecardId)
        {
            var result = await GetHttpRequestResult(async () =>
            {
                var response = await ScorecardCache.GetApiResponse(sharedScorecardId, eTag => PlayerRoundsApi.GetSharedScorecardRawAsync(eTag, sharedScorecardId));

                // Unlike GetSharedScorecardAsync, this method checks the cache's answer before
                // using data.
                if (!ScorecardCache.TryGetResource(sharedScorecardId, response, out var data))
                {
                    // When no resource comes back, this builds a wrapper with Success metadata and
                    // no scorecard. The refresh is then handled as a success instead of returning
                    // whatever the cache left in data.
                    data = new ResponseWrapper<SharedScorecard>
                    {
                        ResultMetadata = new ResponseResult
                        {
                            ResponseType = ResponseType.Success
                        }
                    };
                }

                return data;
            });

            return result;
        }

        /// <summary>
        /// Void operations still go through the helper so their responses get the same handling,
        /// but any value it produces is discarded.
        /// </summary>
        public async Task DeleteSharedScorecardPlayerRoundAsync(int sharedScorecardId, int playerRoundId)
        {
            await GetHttpRequestResult(async () => await PlayerRoundsApi.DeleteSharedScorecardPlayerRoundAsync(sharedScorecardId, playerRoundId));
        }

        public async Task AcceptSharedScorecardPlayerRoundAsync(int playerRoundId)
        {
            await GetHttpRequestResult(async () => await PlayerRoundsApi.AcceptSharedScorecardPlayerRoundAsync(playerRoundId));
        }

        public async Task RejectSharedScorecardPlayerRoundAsync(int playerRoundId)
        {
            await GetHttpRequestResult(async () => await PlayerRoundsApi.RejectSharedScorecardPlayerRoundAsync(playerRoundId));
        }

        public async Task SoftDeletePlayerRoundAsync(int playerRoundId)
        {
            await GetHttpRequestResult(async () => await PlayerRoundsApi.SoftDeletePlayerRoundAsync(playerRoundId));
        }
    }

}
