/*
 * Reads the device position through the Geolocator plugin's shared CrossGeolocator.Current
 * instance. It turns that position into a location response, a region allow-check, an admin-area
 * lookup and a kept set of addresses. GetLocation turns every failure into a QueryResponse
 * carrying the exception, including an unavailable or disabled locator. The region and placemark
 * methods let plugin exceptions reach the caller. Each position request waits up to 30 seconds.
 * The only state is cachedPlacemarks, which GetCachedPlacemarkAsync fills and then reuses while it
 * holds at least one address.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Common.Models;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Providers;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;

namespace CyleRa.Business
{
    public class CrossGeolocatorProvider : IGeolocatorProvider
    {
        public async Task<QueryResponse<UserCurrentLocation>> GetLocation()
        {
            try
            {
                var locator = CrossGeolocator.Current;

                if (locator.IsGeolocationAvailable && locator.IsGeolocationEnabled)
                {
                    var position = await locator.GetPositionAsync(TimeSpan.FromSeconds(30))
                    .ConfigureAwait(false);

                    if (position != null)
                    {
                        var location = new UserCurrentLocation { Lat = position.Latitude,Lon = position.Longitude };
                        return new QueryResponse<UserCurrentLocation>(location);
                    }
                }

                // Reached when geolocation is unavailable or disabled, or when no position came
                // back; the catch below turns it into an error response instead of letting it
                // escape.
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

            // Both comparisons ignore case. Example: regions ["US-FL"] matches an address with
            // CountryCode "us" and AdminArea "FL", while ["US"] matches any address in that
            // country. A null address list gives false.
            return addresses?.Any(a => regions.Any(r => string.Equals(r, a.CountryCode, StringComparison.OrdinalIgnoreCase)
                || string.Equals(r, $"{a.CountryCode}-{a.AdminArea}", StringComparison.OrdinalIgnoreCase))) == true;
        }

        /// <summary>
        /// Written only by GetCachedPlacemarkAsync; null or empty means the next call queries the
        /// plugin again.
        /// </summary>
        IEnumerable<Address> cachedPlacemarks;

        public Task<bool> IsLocationPermissionsEnabledAsync()
        {
            var locator = CrossGeolocator.Current;
            return Task.FromResult(locator.IsGeolocationAvailable && locator.IsGeolocationEnabled);
        }

        /// <summary>
        /// The addresses at the device's position, looked up once and kept.
        /// </summary>
        public async Task<IEnumerable<Address>> GetCachedPlacemarkAsync()
        {
            // An empty result does not count as cached, so a lookup that found no addresses is
            // repeated on the next call.
            if (cachedPlacemarks?.Any() == true)
            {
                return cachedPlacemarks;
            }
            var locator = CrossGeolocator.Current;
            var position = await locator.GetPositionAsync(TimeSpan.FromSeconds(30)).ConfigureAwait(false);
            cachedPlacemarks = await locator.GetAddressesForPositionAsync(position).ConfigureAwait(false);
            return cachedPlacemarks;
        }

        /// <summary>
        /// Returns the first non-empty admin area among the placemarks, or null when the input is
        /// null or none has one.
        /// </summary>
        public string GetLocationAdminArea(IEnumerable<Address> placemarks) => placemarks?.FirstOrDefault(p => !string.IsNullOrEmpty(p.AdminArea))?.AdminArea;

        /// <summary>
        /// The regions as one comma-separated list, as the menu and rewards ads keep them.
        /// </summary>
        public Task<bool> CheckIfAllowedByGeoAsync(string regions)
        {
            // Example: " US, ,US-FL" becomes ["US", "US-FL"]. A null string gives a null list, and
            // a string of only commas and spaces gives an empty list; the list check allows both.
            return CheckIfAllowedByGeoListAsync(regions?.Split(',').Select(r => r.Trim()).Where(r => r.Length > 0).ToList());
        }
    }
}
