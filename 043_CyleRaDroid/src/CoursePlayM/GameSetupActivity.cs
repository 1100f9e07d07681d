using Android.App;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Droid.CoursePlayM
{
    [Activity()]
    public class GameSetupActivity : RoundSetupActivity
    {
        /// <summary>
        /// A new round on a known course starts at the round details (tee box, golfers).
        /// </summary>
        protected override Fragment MakeFragment() => new RoundDetailFragment();
    }
}
