using System;
using System.Threading.Tasks;
using CyleRa.Compete.Services.GraphApi.Refit;
using CyleRa.Compete.Services.GraphApi.Services;
using CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Common;
using CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Golfer;

namespace CyleRa.Compete.Services.HandicapSync
{
    /// <summary>
    /// Wraps IHandicapSyncApi. Calls go through GetHttpRequestResult like the other graph
    /// services.
    /// </summary>
    public class HandicapSyncService : BaseGraphService, IHandicapSyncService
    {
        protected IHandicapSyncApi HandicapSyncApi { get; }

        public HandicapSyncService(IHandicapSyncApi handicapSyncApi)
        {
            HandicapSyncApi = handicapSyncApi ?? throw new ArgumentNullException(nameof(handicapSyncApi));
        }

        public async Task<AccessGolfer> GetAccessGolferAsync()
        {
            return await GetHttpRequestResult(async () => await HandicapSyncApi.GetAccessGolferAsync());
        }

        public async Task RequestGolferAccessAsync(string golferId, string emailAddress)
        {
            await GetHttpRequestResult(async () => await HandicapSyncApi.RequestGolferAccessAsync(golferId, emailAddress));
        }

        public async Task<GolferDetail> GetGolferDetailAsync(string golferId)
        {
            return await GetHttpRequestResult(async () => await HandicapSyncApi.GetGolferDetailAsync(golferId));
        }

        public async Task<HandicapHistory> GetHandicapHistoryAsync(string golferId)
        {
            return await GetHttpRequestResult(async () => await HandicapSyncApi.GetHandicapHistoryAsync(golferId));
        }

        public async Task<PostHoleByHoleScoreResponse> PostScoreAsync(int playerRoundId, ScoreType scoreType)
        {
            return await GetHttpRequestResult(async () => await HandicapSyncApi.PostHoleByHoleScoreAsync(playerRoundId, scoreType));
        }
    }
}
