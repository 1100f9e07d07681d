using Android.App;
using CyleRa.Compete.Droid.Base;
using Fragment = AndroidX.Fragment.App.Fragment;
using CyleRa.Compete.Droid.Features.CoursePlay.Fragments;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Activities
{
    /// <summary>
    /// Hosts the active round's scoring settings (RoundScoringSettingsFragment); the intent's extras become the fragment's arguments.
    /// </summary>
    [Activity]
    public class RoundScoringSettingsActivity : FragmentHostActivity
    {
        protected override Fragment CreateFragment() => new RoundScoringSettingsFragment();
    }
}
