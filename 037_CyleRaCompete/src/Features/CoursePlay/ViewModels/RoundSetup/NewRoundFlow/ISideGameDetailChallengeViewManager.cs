using CyleRa.Compete.Base.ViewManagers;

namespace CyleRa.Compete.Features.CoursePlay.ViewModels.RoundSetup.NewRoundFlow
{
    /// <summary>
    /// Detail of one side game with the amount to play it for; the logic refreshes the game, the
    /// total and closes the view.
    /// </summary>
    public interface ISideGameDetailChallengeViewManager : IBaseViewManager
    {
        void UpdateSideGameUi();

        void UpdateTotalAmountView();

        void CloseView();
    }
}
