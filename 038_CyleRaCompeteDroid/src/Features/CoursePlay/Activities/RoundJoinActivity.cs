using Android.App;
using CyleRa.Compete.Droid.Base;
using Fragment = AndroidX.Fragment.App.Fragment;
using CyleRa.Compete.Droid.Features.CoursePlay.Fragments;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Activities
{
    /// <summary>
    /// Hosts joining a round the user was invited to (RoundJoinFragment); the intent's extras become the fragment's arguments.
    /// </summary>
    [Activity]
    public class RoundJoinActivity : FragmentHostActivity
    {
        protected override Fragment CreateFragment() => new RoundJoinFragment();
    }
}
