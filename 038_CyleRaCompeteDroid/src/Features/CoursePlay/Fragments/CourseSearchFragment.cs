/*
 * Concrete course search fragment that gets its three services from Locator. Each property calls
 * Locator.Get on every read, so every new view model receives whatever the locator returns at that
 * moment.
 */
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public class CourseSearchFragment : BaseCourseSearchFragment
    {
        #region Properties

        protected override IDeviceLocationManager LocationManager => Locator.Get<IDeviceLocationManager>();
        protected override IGolfCoursesService CoursesService => Locator.Get<IGolfCoursesService>();

        protected override IRoundSetupService RoundSetupService => Locator.Get<IRoundSetupService>();

        #endregion Properties
    }
}
