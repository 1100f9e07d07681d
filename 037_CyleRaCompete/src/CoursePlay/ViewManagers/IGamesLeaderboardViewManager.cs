/*
 * Games leaderboard screen that exposes its IGamesChallengesProvider, so code holding only this
 * interface can reach the data source and request UpdateUi.
 */
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Services.CoursePlay.Interfaces;

namespace CyleRa.Compete.CoursePlay.ViewManagers
{
    public interface IGamesLeaderboardViewManager : IBaseViewManager, IProgressViewManager
    {
        IGamesChallengesProvider GamesChallengesProvider { get; }

        void UpdateUi();

    }
}
