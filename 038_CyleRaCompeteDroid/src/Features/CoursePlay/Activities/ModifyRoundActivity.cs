using Android.App;
using CyleRa.Compete.Droid.Base;
using Fragment = AndroidX.Fragment.App.Fragment;
using CyleRa.Compete.Droid.Features.CoursePlay.Fragments.ModifyRound;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Activities
{
    /// <summary>
    /// Hosts changing the round's golfers and games (ModifyRoundFragment); the intent's extras become the fragment's arguments.
    /// </summary>
    [Activity]
    public class ModifyRoundActivity : FragmentHostActivity
    {
        protected override Fragment CreateFragment() => new ModifyRoundFragment();
    }
}
