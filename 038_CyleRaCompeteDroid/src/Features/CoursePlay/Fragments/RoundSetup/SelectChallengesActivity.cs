/*
 * Activity shell that fills its container with a SelectChallengesFragment, forwarding its launch
 * intent's extras as the fragment's arguments.
 */
using System;
using Android.App;
using Android.OS;
using CyleRa.Compete.Droid.Base;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments.RoundSetup
{
    [Activity]
    public class SelectChallengesActivity : BaseXActivity
    {
        public static void StartActivity(Activity activity)
        {
            // A null activity makes this a no-op.
            activity?.StartActivity(typeof(SelectChallengesActivity));
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.select_challenges_layout);

            var fragment = new SelectChallengesFragment();
            fragment.Arguments = Intent.Extras;
            SupportFragmentManager
                .BeginTransaction()
                .Replace(Resource.Id.container, fragment)
                .Commit();
        }
    }
}
