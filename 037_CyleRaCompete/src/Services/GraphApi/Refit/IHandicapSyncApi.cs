using System.Threading.Tasks;
using Golf.Abstractions;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Common;
using CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Golfer;
using Refit;

namespace CyleRa.Compete.Services.GraphApi.Refit
{
    /// <summary>
    /// The signed-in customer's link to a handicap index (GPA golfer): its status, the golfer's
    /// detail and revisions, the link request and posting a finished round.
    /// </summary>
    public interface IHandicapSyncApi
    {
        [Get("/api/v2/gpa/golfers/access")]
        [CustomerTokenHeader]
        Task<ResponseWrapper<AccessGolfer>> GetAccessGolferAsync();

        /// <summary>
        /// The server mails the golfer's registered address a request to verify the link.
        /// </summary>
        [Post("/api/v2/gpa/golfers/{golferId}/access?")]
        [CustomerTokenHeader]
        Task<EmptyResponse> RequestGolferAccessAsync(
            string golferId,
            [AliasAs("emailAddress")] string emailAddress);

        [Get("/api/v2/gpa/golfers/{golferId}")]
        [CustomerTokenHeader]
        Task<ResponseWrapper<GolferDetail>> GetGolferDetailAsync(string golferId);

        [Get("/api/v2/gpa/golfers/{golferId}/handicapHistory")]
        [CustomerTokenHeader]
        Task<ResponseWrapper<HandicapHistory>> GetHandicapHistoryAsync(string golferId);

        [Post("/api/v2/gpa/golfers/scores/holeByHole?")]
        [CustomerTokenHeader]
        Task<ResponseWrapper<PostHoleByHoleScoreResponse>> PostHoleByHoleScoreAsync(
            [AliasAs("playerRoundId")] int playerRoundId,
            [AliasAs("scoreType")] ScoreType scoreType);
    }
}
