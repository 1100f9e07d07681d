using Android.App;
using Android.Content;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.CoursePlay.Services;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Features.CoursePlay.Fragments;
using CyleRa.Compete.Services.CoursePlay.Models;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Activities
{
    /// <summary>
    /// Hosts the submitted scorecard's confirmation (RoundScorecardConfirmationFragment), which reads
    /// the scorecard from the course-play data container.
    /// </summary>
    [Activity]
    public class RoundScorecardConfirmationActivity : FragmentHostActivity
    {
        public static void StartActivity(Activity activity, RoundScorecard roundScorecard)
        {
            Locator.Get<ICoursePlayDataContainer>().Put(roundScorecard, "RoundScorecardKey", true);
            activity?.StartActivity(new Intent(activity, typeof(RoundScorecardConfirmationActivity)));
        }

        protected override Fragment CreateFragment() => new RoundScorecardConfirmationFragment();
    }
}
