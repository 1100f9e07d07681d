/*
 * Hosts the course scorecard screen, creating a CourseScorecardFragment through
 * CheckSetInitialFragment and taking its scorecard manager from the service locator instead of the
 * base activity.
 */
using Android.App;
using Android.OS;
using AndroidX.Fragment.App;
using CyleRa.Business;
using CyleRa.CoursePlay.Droid.Scorecards;
using CyleRa.CoursePlay.Service.BackendRoundScorecard;
using CyleRa.Droid.CoursePlayM;

namespace CyleRa.Droid.CoursePlayM
{
    [Activity()]
    public class CourseScorecardActivity : BaseScorecardHistoryActivity
    {
        public override BackendRoundScorecardManager ScorecardManager
        {
            // Resolved from the locator on each access.
            get =>
                Locator.Get<BackendRoundScorecardManager>();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            CheckSetInitialFragment(() => new CourseScorecardFragment());
        }
    }
}
