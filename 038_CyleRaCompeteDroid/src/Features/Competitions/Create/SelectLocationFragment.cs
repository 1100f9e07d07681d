/*
 * Builds the course-search view model for a location-selection fragment from three services
 * resolved through Locator, passing the fragment itself as the first argument.
 */
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.Features.Competitions.ViewModels;
using CyleRa.Compete.Services.Competitions.Interfaces;
using CyleRa.Compete.Services.GraphApi.Interfaces;

namespace CyleRa.Compete.Droid.Features.Competitions.Create
{
    public class SelectLocationFragment : BaseSelectLocationFragment
    {
        /// <summary>
        /// Returns a freshly constructed instance without setting any state on it.
        /// </summary>
        public static SelectLocationFragment NewInstance()
        {
            var frag = new SelectLocationFragment();
            return frag;
        }

        public override CompetitionSearchCourseViewModel CreateViewModel()
        {
            // Services are resolved on every call, so each view model created gets whatever
            // Locator returns at that moment.
            var competitionService = Locator.Get<ICompetitionSetupService>();
            var graphApiService = Locator.Get<IGolfCoursesService>();
            var deviceLocationService = Locator.Get<IDeviceLocationManager>();

            return new CompetitionSearchCourseViewModel(this, competitionService, graphApiService, deviceLocationService);
        }
    }
}
