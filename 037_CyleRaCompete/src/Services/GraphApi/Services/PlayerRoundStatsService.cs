/*
 * Fetches a player round statistics summary for a given number of holes. It forwards the call to
 * the injected API client through the GetHttpRequestResult helper inherited from BaseGraphService.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.GraphApi.Refit;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;

namespace CyleRa.Compete.Services.GraphApi.Services
{
    public class PlayerRoundStatsService : BaseGraphService, IPlayerRoundStatsService
    {
        protected IPlayerRoundStatsApi PlayerRoundStatsApi { get; }

        public PlayerRoundStatsService(IPlayerRoundStatsApi playerRoundStatsApi)
        {
            // A null client fails here at construction rather than later, on the first request.
            PlayerRoundStatsApi = playerRoundStatsApi ?? throw new ArgumentNullException(nameof(playerRoundStatsApi));
        }

        public async Task<GetPlayerRoundStatsSummaryResponse> GetPlayerRoundStatisticsAsync(int numberOfHoles)
        {
            var result = await GetHttpRequestResult(async () => await PlayerRoundStatsApi.GetPlayerRoundStatisticsAsync(numberOfHoles));
            return result;
        }
    }
}
