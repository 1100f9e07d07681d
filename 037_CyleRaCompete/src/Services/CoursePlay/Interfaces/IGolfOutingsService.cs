using System.Threading.Tasks;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.GolfOuting;

namespace CyleRa.Compete.Services.CoursePlay.Interfaces
{
    /// <summary>
    /// Golf outings: a round of an outing the golfer was invited to, accepting that invite, and
    /// moving a player round to another tee group.
    /// </summary>
    public interface IGolfOutingsService
    {
        Task<GolfOutingRoundDetail> GetGolfOutingRoundAsync(int golfOutingId, int golfOutingRoundId);

        Task AcceptOutingInvite(int golfOutingId);

        Task SwapPlayerRoundTeeGroupAsync(SwapPlayerRoundTeeGroupRequest request);
    }
}
