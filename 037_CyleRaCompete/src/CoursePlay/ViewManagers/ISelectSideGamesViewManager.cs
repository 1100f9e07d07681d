using CyleRa.Compete.CoursePlay.Models;
using CyleRa.Compete.Library;
using CyleRa.Compete.Services.AppSettings.Model;

namespace CyleRa.Compete.CoursePlay.ViewManagers
{
    public interface ISelectSideGamesViewManager : IRoundSetupFlowViewManager
    {
        void RefreshSideGameItems();

        /// <summary>
        /// Refreshes a single template item at its IndexPath without reloading the whole list.
        /// </summary>
        void RefreshSideGameItem(
            SideGameTemplateItem sideGameItem,
            IndexPath indexPath);

        void RefreshSelectedSideGameItems();

        void ShowSideGameDetail();

        void ContinueToActiveRoundView(RoundStartingView startingView);

        /// <summary>
        /// Goes back to the round whose games were changed.
        /// </summary>
        void ReturnToRound();

        /// <summary>
        /// A round started from the side-game step opens on round scoring.
        /// </summary>
        void IRoundSetupFlowViewManager.ContinueToActiveRoundView() => ContinueToActiveRoundView(RoundStartingView.ScoreView);
    }
}
