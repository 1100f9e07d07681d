/*
 * Extends the round scoring screen for competitions. It builds a CompetitionRoundScoringViewModel,
 * hooks the map fragment's leaderboard action to it, and opens the live leaderboard for the
 * current round's competition when the view model asks.
 */
using Android.OS;
using AndroidX.Fragment.App;
using CyleRa.Compete.CoursePlay.Services;
using CyleRa.Compete.CoursePlay.ViewManagers;
using CyleRa.Compete.CoursePlay.ViewModels;
using CyleRa.Compete.Droid.Features.Competitions.Leaderboard;
using CyleRa.Compete.Services.CoursePlay.Interfaces;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public class CompetitionRoundScoringFragment : RoundScoringFragment, ICompetitionRoundScoringViewManager
    {
        protected CompetitionRoundScoringViewModel CompetitionViewModel => ViewModel as CompetitionRoundScoringViewModel;

        #region View Management	
        public override RoundScoringViewModel CreateViewModel()
        {
            return new CompetitionRoundScoringViewModel(this,RoundGameManager, RoundScoringService, 
                RoundSettingsService, HardwareCoordinator);
        }

        protected override void SetupMapViewFragment()
        {
            base.SetupMapViewFragment();
			
            // Runs after the base call has created the map fragment, so MapViewFragment is set
            // here; the null-conditional skips the call when the view model is not a competition
            // one.
            MapViewFragment.ViewLeaderboard = () =>
            {
                CompetitionViewModel?.ViewLeaderboard();
            };
        }
        #endregion

        #region ICompetitionRoundScoringViewManager
        public void ShowLeaderboard()
        {
            // Any missing link in this chain falls back to competition id 0, which is still passed
            // to the activity.
            var competitionId = RoundGameManager?.RoundGame?.Competition?.CompetitionId ?? 0;

            LiveLeaderboardActivity.ShowLiveLeaderboardActivity(Context, competitionId);
        }
        #endregion
    }
}
