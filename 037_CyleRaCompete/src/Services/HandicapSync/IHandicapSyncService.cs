using System.Threading.Tasks;
using CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Common;
using CyleRa.Services.Graph.Abstractions.V2.Models.GPA.Golfer;

namespace CyleRa.Compete.Services.HandicapSync
{
    /// <summary>
    /// Keeps the customer's Compete account and handicap index in step: the link, the golfer's
    /// index and revisions, and posting finished rounds.
    /// </summary>
    public interface IHandicapSyncService
    {
        Task<AccessGolfer> GetAccessGolferAsync();

        Task RequestGolferAccessAsync(string golferId, string emailAddress);

        Task<GolferDetail> GetGolferDetailAsync(string golferId);

        Task<HandicapHistory> GetHandicapHistoryAsync(string golferId);

        Task<PostHoleByHoleScoreResponse> PostScoreAsync(int playerRoundId, ScoreType scoreType);
    }
}
