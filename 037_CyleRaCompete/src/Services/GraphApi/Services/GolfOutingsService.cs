using System;
using System.Threading.Tasks;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.GraphApi.Refit;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting;

namespace CyleRa.Compete.Services.GraphApi.Services
{
    public class GolfOutingsService : BaseGraphService, IGolfOutingsService
    {
        #region Protected Properties

        protected IGolfOutingsApi GolfOutingsApi { get; }

        #endregion

        #region Constructors

        public GolfOutingsService(IGolfOutingsApi golfOutingsApi)
        {
            GolfOutingsApi = golfOutingsApi ?? throw new ArgumentNullException(nameof(golfOutingsApi));
        }

        #endregion

        #region IGolfOutingsService

        public async Task<GolfOutingRoundDetail> GetGolfOutingRoundAsync(int golfOutingId, int golfOutingRoundId)
        {
            return await GetHttpRequestResult(async () =>
                await GolfOutingsApi.GetGolfOutingRoundAsync(golfOutingId, golfOutingRoundId));
        }

        public async Task AcceptOutingInvite(int golfOutingId)
        {
            await GetHttpRequestResult(async () =>
                await GolfOutingsApi.AcceptGolfOutingInviteAsync(golfOutingId));
        }

        public async Task SwapPlayerRoundTeeGroupAsync(SwapPlayerRoundTeeGroupRequest request)
        {
            await GetHttpRequestResult(async () =>
                await GolfOutingsApi.SwapPlayerRoundTeeGroupAsync(request?.PlayerRoundId ?? 0, request));
        }

        #endregion
    }
}
