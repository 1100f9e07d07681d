/*
 * Scoring settings screen with one UpdateUi, declared in the ViewModels namespace rather than
 * ViewManagers.
 */
using CyleRa.Compete.Base.ViewManagers;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
    public interface IRoundScoringSettingsViewManager : IBaseViewManager, IProgressViewManager
    {
        void UpdateUi();
    }
}
