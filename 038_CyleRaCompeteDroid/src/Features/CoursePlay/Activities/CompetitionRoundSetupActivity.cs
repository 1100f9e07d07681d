using Android.App;
using CyleRa.Compete.Droid.Base;
using Fragment = AndroidX.Fragment.App.Fragment;
using CyleRa.Compete.Droid.Features.CoursePlay.Fragments;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Activities
{
    /// <summary>
    /// Hosts setting up a competition round (CompetitionRoundSetupFragment); the intent's extras become the fragment's arguments.
    /// </summary>
    [Activity]
    public class CompetitionRoundSetupActivity : FragmentHostActivity
    {
        protected override Fragment CreateFragment() => new CompetitionRoundSetupFragment();
    }
}
