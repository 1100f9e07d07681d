using System;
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
    }
}
