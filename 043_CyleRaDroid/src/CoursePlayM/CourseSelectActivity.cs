/*
 * Round-setup screen whose first fragment, supplied through MakeFragment, is course selection.
 */
using Android.App;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Droid.CoursePlayM
{
    [Activity()]
    public class CourseSelectActivity : RoundSetupActivity
    {
        protected override Fragment MakeFragment() => new CourseSelectFragment();
    }
}
