/*
 * Asks LocationUtil for a location with fixed arguments and copies its latitude and longitude into
 * a UserCurrentLocation wrapped in a QueryResponse. A failed lookup or any exception is returned
 * inside a QueryResponse instead of propagating.
 */
using System;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Common.Models;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Providers;
using Cylera.Mobile.Util.Geolocator;

namespace Cylera.Mobile.TeetimesResult.Geolocation
{
    public class GeolocatorProvider : IGeolocatorProvider
    {
        public async Task<QueryResponse<UserCurrentLocation>> GetLocation()
        {
            try
            {
                var location = await LocationUtil.GetLocation(60, 15, 3, 100);

                if (location.Success)
                {
                    var userLocation = new UserCurrentLocation
                    {
                        Lat = location.Result.Latitude,
                        Lon = location.Result.Longitude
                    };
                    return new QueryResponse<UserCurrentLocation>(userLocation);
                }
                else
                {
                    // Throwing the reported error sends it to the catch below, so failed lookups
                    // and thrown exceptions share one error response.
                    throw location.Error;
                }
            }
            catch (Exception ex)
            {
                return new QueryResponse<UserCurrentLocation>(ex);
            }
        }
    }
}
