/*
 * Navigation base for setup screens: on to the next setup view or to the active round; the setup,
 * challenge and side game selection managers extend it.
 */
using CyleRa.Compete.Base.ViewManagers;

namespace CyleRa.Compete.CoursePlay.ViewManagers
{
    public interface IRoundSetupFlowViewManager : IBaseViewManager, IProgressViewManager
    {
        void ContinueToNextSetupView();

        void ContinueToActiveRoundView();
    }
}
