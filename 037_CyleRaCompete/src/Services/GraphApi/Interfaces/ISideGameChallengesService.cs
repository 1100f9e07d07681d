/*
 * Reads, creates and deletes side-game challenges, and manages their stakes: create a stake, buy
 * in, or dismiss. A challenge is found either by its id or by type and a reference id.
 */
using CyleRa.Services.Graph.Abstractions.V2.Models.Scoring.Challenges;
using CyleRa.Services.Graph.Abstractions.V2.Contracts.Scoring;
using System.Threading.Tasks;

namespace CyleRa.Compete.Services.GraphApi.Interfaces
{
    public interface ISideGameChallengesService
    {
        Task<Challenge> GetSideGameChallengeAsync(int challengeId);

        Task<Challenge> GetSideGameChallengeAsync(ChallengeType challengeType, int referenceId);
        Task DeleteSideGameChallengeAsync(int challengeId);

        /// <summary>
        /// Creation returns a Challenge; the stake calls then address a challenge by its int id.
        /// </summary>
        Task<Challenge> CreateSideGameChallengeAsync(CreateCasualPlaySideGameChallengeRequest request);
        Task CreateSideGameChallengeStakeAsync(int challengeId, CreateSideGameChallengeStakeRequest request);
        Task CreateSideGameChallengeBuyInAsync(int challengeId, BuyInChallengeStakesRequest request);
        Task DismissSideGameChallengeStakesAsync(int challengeId, DismissChallengeStakesRequest request);
    }
}
