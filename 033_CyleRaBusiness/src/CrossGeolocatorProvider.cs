using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Common.Models;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Providers;
using Plugin.Geolocator;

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

        /// <summary>
        /// True when no regions are given, or when an address of the device's position lies in a
        /// listed country (ISO code) or state ("US-FL").
        /// </summary>
        public async Task<bool> CheckIfAllowedByGeoListAsync(IList<string> regions)
        {
            if (regions == null || regions.Count == 0)
            {
                return true;
            }

            var locator = CrossGeolocator.Current;
            var position = await locator.GetPositionAsync(TimeSpan.FromSeconds(30)).ConfigureAwait(false);
            var addresses = await locator.GetAddressesForPositionAsync(position).ConfigureAwait(false);

            return addresses?.Any(a => regions.Any(r => string.Equals(r, a.CountryCode, StringComparison.OrdinalIgnoreCase)
                || string.Equals(r, $"{a.CountryCode}-{a.AdminArea}", StringComparison.OrdinalIgnoreCase))) == true;
        }

        /// <summary>
        /// The regions as one comma-separated list, as the menu and rewards ads keep them.
        /// </summary>
        public Task<bool> CheckIfAllowedByGeoAsync(string regions)
        {
            return CheckIfAllowedByGeoListAsync(regions?.Split(',').Select(r => r.Trim()).Where(r => r.Length > 0).ToList());
        }
    }
}
