/*
 * Scores and games screen that exposes its IScoresGamesProvider and redraws on UpdateUi or after a
 * view mode change.
 */
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Services.CoursePlay.Interfaces;

namespace CyleRa.Compete.CoursePlay.ViewManagers
{
    public interface IScoresGamesViewManager : IBaseViewManager, IProgressViewManager
    {
        IScoresGamesProvider ScoresGamesProvider { get; }

        void UpdateUi();

        void OnViewModeChanged();
    }
}
