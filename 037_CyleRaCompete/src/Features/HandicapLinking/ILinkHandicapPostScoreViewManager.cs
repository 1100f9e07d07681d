using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Services.HandicapSync.Models;

namespace CyleRa.Compete.Features.HandicapLinking
{
    /// <summary>
    /// The post-score sheet: the round's summary, the post button and the sheet itself.
    /// </summary>
    public interface ILinkHandicapPostScoreViewManager : IBaseViewManager
    {
        void UpdateUI(PlayerRoundSubmissionInfo info);

        void EnablePostButton();

        void InvokeAction();

        void DismissBottomSheet();
    }
}
