/*
 * Concrete scoring map fragment that resolves its four services from Locator on each property
 * read. The base class reads them when it builds its view models in OnCreate.
 */
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.Services.CoursePlay.Interfaces;
using CyleRa.Compete.Services.Weather.Interfaces;

namespace CyleRa.Compete.Droid.Features.CoursePlay.Fragments
{
    public class ScoringMapFragment : BaseScoringMapFragment
    {
        //---------------------------------------------
        // BaseScoringMapFragment overrides
        //---------------------------------------------

        protected override IDeviceLocationManager LocationManager => Locator.Get<IDeviceLocationManager>();
        /// <summary>
        /// Each access calls Locator.Get again rather than caching the service.
        /// </summary>
        protected override IDeviceAltimeterManager AltimeterManager => Locator.Get<IDeviceAltimeterManager>();
        protected override IRoundSettingsService RoundSettingsService => Locator.Get<IRoundSettingsService>();
        protected override IWeatherService WeatherService => Locator.Get<IWeatherService>();

        //---------------------------------------------
        // Instance new
        //---------------------------------------------

        public static ScoringMapFragment NewInstance()
        {
            // Built with no arguments or bundle. All setup happens in the base class lifecycle
            // methods.
            var fragment = new ScoringMapFragment();
            return fragment;
        }
    }
}
