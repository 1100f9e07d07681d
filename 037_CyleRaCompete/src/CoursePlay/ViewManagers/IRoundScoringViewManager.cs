/*
 * Main round scoring screen, the only view manager in these files that also implements
 * ILifecycleViewManager; it receives the loaded RoundGame, round end, hole and GPS changes, and
 * opens settings, golfer management or the scorecard.
 */
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Models;

namespace CyleRa.Compete.CoursePlay.ViewManagers
{
    public interface IRoundScoringViewManager : IBaseViewManager, IProgressViewManager, ILifecycleViewManager
    {
        void OnRoundGameLoaded(RoundGame roundGame);

        void OnRoundGameEnded();

        void OnSelectedHoleChanged(int holeNumber);

        void OnGpsStatsUpdated();

        void ShowRoundSettings();

        void ShowGolferManagement();

        /// <summary>
        /// Takes an IScoresGamesProvider, the same type IRoundHistoryViewManager.ShowRoundScorecard
        /// receives.
        /// </summary>
        void ShowRoundScorecard(IScoresGamesProvider scorecardProvider);
    }
}
