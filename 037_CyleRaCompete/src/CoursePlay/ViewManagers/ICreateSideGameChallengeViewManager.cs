/*
 * Side game challenge creation screen: a whole-UI refresh, separate refreshes for the primary
 * action and the amount, restoring an amount preset, and closing.
 */
using CyleRa.Compete.Base.ViewManagers;

namespace CyleRa.Compete.CoursePlay.ViewManagers
{
    public interface ICreateSideGameChallengeViewManager : IBaseViewManager
    {
        void UpdateUi();

        void UpdatePrimaryAction();

        void UpdateAmountValue();

        void RestoreAmountPreset();

        void CloseView();
    }
}
