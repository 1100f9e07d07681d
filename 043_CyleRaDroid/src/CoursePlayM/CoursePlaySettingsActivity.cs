using Android.App;
using AndroidX.Fragment.App;
using CyleRa.CoursePlay.Droid.Settings;

namespace CyleRa.Droid.CoursePlayM
{
    [Activity()]
    public class CoursePlaySettingsActivity : BaseCoursePlaySettingsActivity
    {
        protected override Fragment GetInitialFragment() => new CoursePlaySettingsFragment();
    }
}
