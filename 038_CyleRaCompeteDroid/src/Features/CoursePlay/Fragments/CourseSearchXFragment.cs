/*
 * Concrete course search screen that resolves the location manager, the golf courses service and
 * the round setup service from the service locator each time the base class reads them.
 */
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;
using CyleRa.Compete.Services.ScoringEngine.Interfaces;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public class CourseSearchXFragment : BaseCourseSearchXFragment
    {
        protected override IDeviceLocationManager LocationManager => Locator.Get<IDeviceLocationManager>();
        protected override IGolfCoursesService CoursesService => Locator.Get<IGolfCoursesService>();
        protected override IRoundSetupService RoundSetupService => Locator.Get<IRoundSetupService>();
    }
}
