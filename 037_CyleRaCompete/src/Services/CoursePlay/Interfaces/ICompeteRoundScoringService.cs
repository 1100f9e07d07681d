/*
 * Extends the round scoring service with a scores-and-games provider and an asynchronous check of
 * the competition round.
 */
using System.Threading.Tasks;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;

namespace CyleRa.Compete.Services.CoursePlay.Interfaces
{
    public interface ICompeteRoundScoringService : IRoundScoringService
    {
        IScoresGamesProvider ScoresGamesProvider { get; }

        Task ValidateCompetitionRound();
    }
}
