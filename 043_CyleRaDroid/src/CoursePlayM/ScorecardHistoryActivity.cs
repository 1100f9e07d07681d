using System;
using Android.App;
using Android.Content;
using Android.OS;
using CyleRa.Business;
using CyleRa.CoursePlay.Droid.Scorecards;
using CyleRa.CoursePlay.Service.BackendRoundScorecard;

namespace CyleRa.Droid.CoursePlayM
{
    /// <summary>
    /// Scorecard history of the signed-in golfer; the course id it is opened with is the course
    /// a new round starts on from the empty history.
    /// </summary>
    [Activity()]
    public class ScorecardHistoryActivity : BaseScorecardHistoryActivity
    {
        private const string CourseIdKey = "courseId";

        public override BackendRoundScorecardManager ScorecardManager => Locator.Get<BackendRoundScorecardManager>();

        public static void Start(Context context, Type activityType, string courseId)
        {
            var intent = new Intent(context, activityType);
            intent.PutExtra(CourseIdKey, courseId);
            context.StartActivity(intent);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            CheckSetInitialFragment(() => new ScorecardHistoryFragment(Intent?.GetStringExtra(CourseIdKey)));
        }
    }
}
