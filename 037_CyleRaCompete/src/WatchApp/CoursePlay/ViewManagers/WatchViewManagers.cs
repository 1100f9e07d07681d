using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.CoursePlay.Models;

namespace CyleRa.Compete.WatchApp.CoursePlay.ViewManagers
{
    // The watch's screens, as their view models drive them.

    public interface IQuickPlayViewManager : IBaseViewManager, IProgressViewManager
    {
        void UpdateUi();

        void OnNotAuthenticated();

        void ContinueToActiveRoundView();

        void ContinueToSetupRoundView();

        void ShowRoundScorecard();
    }

    public interface ISelectCourseViewManager : IBaseViewManager
    {
        void OnCourseSearchItemSelected(CourseItem item);

        void OnCourseSearchResultsUpdated();

        void OnCourseSearchResultsEmpty();

        void OnContinueToActiveRound();
    }

    public interface ISelectTeesViewManager : IBaseViewManager
    {
        void OnNotAuthenticated();

        void OnTeeItemSelected();

        void OnTeeItemsUpdated();

        void OnContinueToActiveRound();
    }

    public interface ISelectHoleViewManager : IBaseViewManager
    {
        void OnContinueToActiveRound();
    }

    public interface IRoundScoringViewManager : IBaseViewManager
    {
        void OnRoundGameLoaded();

        void OnHoleUpdated();

        void OnGpsUpdated();

        void OnScoreUpdated();

        void ShowScoreUpdateView();

        void ShowLeaderboard();

        void ShowRoundScorecard();

        void ShowExplainerOverlay();

        void CloseView();
    }

    public interface IRoundScoringInputViewManager : Compete.CoursePlay.ViewManagers.IRoundScoringInputViewManager
    {
        void DismissView();
    }

    public interface IRoundScorecardViewManager : Compete.CoursePlay.ViewManagers.IRoundScorecardViewManager
    {
        void ShowScoreUpdateView();

        void CloseView();
    }

    public interface IRoundLeaderboardViewManager : IBaseViewManager
    {
        void OnLeaderboardItemsUpdated();
    }
}
