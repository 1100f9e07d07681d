/*
 * Fetches a round's scorecard and sends edits of one player round, found by its id, to the
 * service.
 */
using System.Threading.Tasks;
using CyleRa.Compete.Services.CoursePlay.Models;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;

namespace CyleRa.Compete.Services.CoursePlay.Interfaces
{
    public interface IRoundScorecardProvider
    {
        Task<RoundScorecard> GetRoundScorecard();
        Task UpdatePlayerRoundAsync(int playerRoundId, EditPlayerRoundRequest request);
    }
}
