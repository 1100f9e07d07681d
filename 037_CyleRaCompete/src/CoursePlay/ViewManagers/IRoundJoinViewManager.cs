/*
 * Joining a player round: exposes PlayerRoundId, opens tee selection or handicap editing,
 * refreshes the UI, handles a missing login, and continues to the active round or the scorecard.
 */
using CyleRa.Compete.Base.ViewManagers;

namespace CyleRa.Compete.CoursePlay.ViewManagers
{
    public interface IRoundJoinViewManager : IBaseViewManager, IProgressViewManager
    {
        int PlayerRoundId { get; }

        void ShowTeesSelectView();

        void ShowHandicapEditView();

        void ContinueToActiveRoundView();

        void ContinueToShowScorecard();

        void UpdateUi();

        void OnNotAuthenticated();
    }
}
