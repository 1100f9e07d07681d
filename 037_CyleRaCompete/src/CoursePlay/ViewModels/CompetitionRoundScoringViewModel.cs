using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.Device.Services.Managers;
using CyleRa.Compete.Services.CoursePlay;
using CyleRa.Compete.Services.CoursePlay.Interfaces;

namespace CyleRa.Compete.CoursePlay.ViewModels
{
    /// <summary>
    /// CompetitionRoundScoring view model. This view model exists so that a compititions 
    /// round scoring view can have a more custom/coherent api compared with the base round scoring
    /// view 
    /// </summary>
    public class CompetitionRoundScoringViewModel : RoundScoringViewModel
    {
        /// <summary>
        /// This view model is always constructed with an ICompetitionRoundScoringViewManager, so
        /// the cast matches the manager passed in.
        /// </summary>
        protected new ICompetitionRoundScoringViewManager CompetitionViewManager
            => ViewManager as ICompetitionRoundScoringViewManager;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="viewManager">View manager that powers this view model</param>
        /// <param name="roundGameManager">RoundGameManager that is powering the view</param>
        /// <param name="roundScoringService">The RoundScoringService, after being set, lets other components know how to do scoring operations</param>
        /// <param name="roundSettingsService">RoundSettingsService</param>
        /// <param name="hardwareCoordinator">DeviceHardwareCoordinator</param>
        public CompetitionRoundScoringViewModel(
            ICompetitionRoundScoringViewManager viewManager,
            IRoundGameManager roundGameManager,
            ICompeteRoundScoringService roundScoringService,
            IRoundSettingsService roundSettingsService,
            DeviceHardwareCoordinator hardwareCoordinator)
            : base(viewManager, roundGameManager, roundScoringService, roundSettingsService, hardwareCoordinator)
        {
        }

        /// <summary>
        /// View leaderboard if it is available
        /// </summary>
        public void ViewLeaderboard()
        {
            // The leaderboard opens only for rounds tied to a competition. A round game that is
            // not loaded is treated the same way.
            if (RoundGameManager.RoundGame?.Competition == null)
            {
                return;
            }

            // The leaderboard is shown on the UI thread, so this method can be called from any
            // thread.
            RunOnUiThread(() => CompetitionViewManager.ShowLeaderboard());
        }
    }
}
