using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Common.Models;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Providers;
using Plugin.Geolocator;
using Xamarin.Essentials;

namespace CyleRa.Business
{
    public class CrossGeolocatorProvider : IGeolocatorProvider
    {
        /// <summary>
        /// Never throws; every failure, including disabled or unavailable location, comes back as a
        /// QueryResponse carrying the exception.
        /// </summary>
        public async Task<QueryResponse<UserCurrentLocation>> GetLocation()
        {
            try
            {
                var locator = CrossGeolocator.Current;

                if (locator.IsGeolocationAvailable && locator.IsGeolocationEnabled)
                {
                    // Waits at most 30 seconds for a fix.
                    var position = await locator.GetPositionAsync(TimeSpan.FromSeconds(30))
                    .ConfigureAwait(false);

                    if (position != null)
                    {
                        var location = new UserCurrentLocation { Lat = position.Latitude,Lon = position.Longitude };
                        return new QueryResponse<UserCurrentLocation>(location);
                    }
                }

                // Reached when location is off or no position came back; caught just below and
                // wrapped.
                throw new Exception("Unable to get location");
            }
            catch (Exception ex)
            {
                return new QueryResponse<UserCurrentLocation>(ex);
            }
        }

        IEnumerable<Placemark> cachedPlacemarks;

        public Task<bool> IsLocationPermissionsEnabledAsync()
        {
            var locator = CrossGeolocator.Current;
            return Task.FromResult(locator.IsGeolocationAvailable && locator.IsGeolocationEnabled);
        }

        /// <summary>
        /// The places around the device's position, looked up once and kept; null while no position
        /// can be had.
        /// </summary>
        public async Task<IEnumerable<Placemark>> GetCachedPlacemarkAsync()
        {
            if (cachedPlacemarks?.Any() == true)
            {
                return cachedPlacemarks;
            }
            var location = await GetLocation().ConfigureAwait(false);
            if (location?.Result == null)
            {
                return null;
            }
            cachedPlacemarks = await Geocoding.GetPlacemarksAsync(location.Result.Lat, location.Result.Lon).ConfigureAwait(false);
            return cachedPlacemarks;
        }

        public string GetLocationAdminArea(IEnumerable<Placemark> placemarks) => placemarks?.FirstOrDefault(p => !string.IsNullOrEmpty(p.AdminArea))?.AdminArea;

        /// <summary>
        /// True when the device's region is one of the comma-separated regions given, compared
        /// without case; false when the region is unknown.
        /// </summary>
        public async Task<bool> CheckIfAllowedByGeoAsync(string geoAvailability)
        {
            var region = GetLocationAdminArea(await GetCachedPlacemarkAsync().ConfigureAwait(false));
            if (string.IsNullOrEmpty(region))
            {
                return false;
            }
            var allowed = (geoAvailability ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(r => r.Trim());
            return allowed.Any(r => string.Equals(r, region, StringComparison.OrdinalIgnoreCase));
        }
    }
}
