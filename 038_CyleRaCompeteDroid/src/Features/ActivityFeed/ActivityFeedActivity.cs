/*
 * Hosts the activity feed screen. On creation it inflates a layout that holds a fragment container
 * and puts an ActivityFeedFragment in it, passing along whatever extras the launching Intent
 * carried.
 */
using Android.App;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Android.OS;
using Android.Runtime;
using CyleRa.Compete.Droid.Base;
using Android.Content;

namespace CyleRa.Compete.Droid.Features.ActivityFeed
{
    [Activity]
    public class ActivityFeedActivity : BaseActivity
    {
        public ActivityFeedActivity()
        {
        }

        public ActivityFeedActivity(System.IntPtr javaReference, JniHandleOwnership transfer)
        {
        }

        #region LifeCycle

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.Activity_ActivityFeed);

            var fragment = new ActivityFeedFragment();
            // The Intent's extras become the fragment's arguments unchanged; if the Intent has no
            // extras, the arguments are null.
            fragment.Arguments = this.Intent.Extras;

            SupportFragmentManager
                .BeginTransaction()
                .Replace(Resource.Id.fragFeed, fragment)
                .Commit();

        }

        #endregion
    }
}
