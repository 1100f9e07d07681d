using Android.App;
using CyleRa.Compete.Droid.Base;
using Fragment = AndroidX.Fragment.App.Fragment;
using CyleRa.Compete.Droid.Features.CoursePlay.Fragments;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Activities
{
    /// <summary>
    /// Hosts the active round's golfers (RoundManageGolfersFragment); the intent's extras become the fragment's arguments.
    /// </summary>
    [Activity]
    public class RoundManageGolfersActivity : FragmentHostActivity
    {
        protected override Fragment CreateFragment() => new RoundManageGolfersFragment();
    }
}
