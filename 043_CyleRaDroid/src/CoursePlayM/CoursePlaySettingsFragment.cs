using CyleRa.Business;
using CyleRa.CoursePlay.Droid.Settings;
using CyleRa.CoursePlay.Service.Settings;

namespace CyleRa.Droid.CoursePlayM
{
    public class CoursePlaySettingsFragment : BaseCoursePlaySettingsFragment
    {
        protected override CoursePlaySettingsViewModel SettingsViewModel => Locator.Get<CoursePlaySettingsViewModel>();
    }
}
