using Android.App;
using Android.OS;
using CyleRa.Compete.Droid.Base;
using Fragment = AndroidX.Fragment.App.Fragment;
using CyleRa.Compete.Droid.Features.CoursePlay.Fragments;
using CyleRa.Compete.Droid.Features.CoursePlay.Fragments.RoundSetup;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Activities
{
    /// <summary>
    /// Hosts the live scoring screen of the active round (RoundScoringFragment); the intent's extras become the fragment's arguments.
    /// </summary>
    [Activity]
    public class RoundScoringActivity : FragmentHostActivity
    {
        protected override Fragment CreateFragment() => RoundScoringFragment.NewInstance();

        /// <summary>
        /// As the scores and games screen, the round's starting view opens under its ready-to-play
        /// summary (golfers and games).
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (savedInstanceState == null && Intent.GetBooleanExtra(ScoresGamesActivity.IsStartingViewParamName, false))
            {
                RoundSummarySetupFragment.ShowRoundSummarySetupBottomSheet(SupportFragmentManager, null);
            }
        }
    }
}
