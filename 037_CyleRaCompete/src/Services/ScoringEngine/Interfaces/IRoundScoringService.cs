/*
 * Runs a scored round. A round is started from a round setup or resumed by player round id, with
 * an optional competition id. It can then be updated, have hole scores recorded or a guest's round
 * removed, and finally be ended, with a choice of whether to save it. Separate events report
 * start, end, updates and score changes, and RoundFinalized carries the finished PlayerRounds.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Compete.Services.ScoringEngine.Models;

namespace CyleRa.Compete.Services.ScoringEngine.Interfaces
{
    public interface IRoundScoringService
    {
        event EventHandler RoundStarted;
        event EventHandler RoundEnded;
        event EventHandler RoundUpdated;
        event EventHandler ScoreUpdated;
        event EventHandler<PlayerRounds> RoundFinalized;

        Task<bool> IsScoringRound();
        Task<RoundGame> GetRoundGame();

        void ScheduleRoundGameRefresh();

        Task StartPlayerRound(IRoundSetupService roundSetupService);
        Task ResumePlayerRound(int playerRoundId, int? competitionId = null);

        Task<PlayerRounds> EndPlayerRound(bool saveRound);

        Task UpdatePlayerRound(UpdatePlayerRound updateRequest);

        Task RemoveGuestPlayerRound(int playerRoundId, int sharedScorecardId);

        Task UpdateRoundScore(HoleScoreRequests holeScoreRequests);
    }
}
