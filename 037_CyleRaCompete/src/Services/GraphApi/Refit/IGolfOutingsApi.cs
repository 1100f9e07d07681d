using System.Threading.Tasks;
using Golf.Abstractions;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting;
using Refit;

namespace CyleRa.Compete.Services.GraphApi.Refit
{
    public interface IGolfOutingsApi
    {
        [CustomerTokenHeader]
        [Get("/api/v2/scoring/golfOutings/{golfOutingId}/rounds/{golfOutingRoundId}")]
        Task<ResponseWrapper<GolfOutingRoundDetail>> GetGolfOutingRoundAsync(int golfOutingId, int golfOutingRoundId);

        /// <summary>
        /// Sends no body. The outing id and the token together select the invite.
        /// </summary>
        [CustomerTokenHeader]
        [Patch("/api/v2/scoring/golfOutings/{golfOutingId}/invites/accept")]
        Task<EmptyResponse> AcceptGolfOutingInviteAsync(int golfOutingId);

        [CustomerTokenHeader]
        [Put("/api/v2/scoring/playerRounds/{playerRoundId}/teeGroup")]
        Task<EmptyResponse> SwapPlayerRoundTeeGroupAsync(int playerRoundId, [Body] SwapPlayerRoundTeeGroupRequest request);
    }
}
