using Android.App;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Features.CoursePlay.Fragments;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Activities
{
    /// <summary>
    /// Hosts setting up a round (RoundSetupFragment); the intent's extras become the fragment's arguments.
    /// </summary>
    [Activity]
    public class RoundSetupActivity : FragmentHostActivity
    {
        protected override Fragment CreateFragment() => new RoundSetupFragment();
    }
}
