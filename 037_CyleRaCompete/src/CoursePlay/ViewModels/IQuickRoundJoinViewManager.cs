using System;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Services.AppSettings.Model;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
    /// <summary>
    /// The invite to join a golf outing's round: the round, its wagers to review, and the golfer's
    /// handicap; joining opens the round, declining closes the invite.
    /// </summary>
    public interface IQuickRoundJoinViewManager : IBaseViewManager, IProgressViewManager
    {
        Guid InviteeID { get; }
        int OutingID { get; }
        int OutingRoundID { get; }

        void ReloadUI();

        void LoadItems();

        void UpdateHandicap();

        void PresentDialog(SideGameChallenge challenge, Action onDismissAction = null);

        void ContinueToShowScorecard();

        void ContinueToActiveRoundView(RoundStartingView startingView);

        void CloseView();

        void NavigateToPlayTab();
    }
}
