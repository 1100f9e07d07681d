/*
 * Gets the device position through the cross-platform geolocator, retrying failed reads with
 * exponential backoff and caching the result in static state for a set number of seconds.
 * GetLocation builds the retry policy and passes the fetch to GetOrFetchObject, which runs it only
 * once the stored expiry has passed. Results and errors alike come back wrapped in a QueryResponse
 * instead of being thrown.
 */
using Cylera.Mobile.Services.Common.Models;
using Plugin.Geolocator;
using System;
using System.Threading.Tasks;
using Polly;

namespace Cylera.Mobile.Util.Geolocator
{
    public static class LocationUtil
    {
        /// <summary>
        /// Starts at the default value, so the first call always fetches.
        /// </summary>
        private static DateTimeOffset ExpirationDate { get; set; }
        private static Plugin.Geolocator.Abstractions.Position Location { get; set; }

        public static async Task<QueryResponse<Plugin.Geolocator.Abstractions.Position>> GetLocation(int cacheTimeSeconds = 60, int timeoutSeconds = 15, int retry = 3, double desiredAccuracy = 100)
        {
            try
            {
                var locator = CrossGeolocator.Current;
                locator.DesiredAccuracy = desiredAccuracy;
                
                var policy = Policy
                    .Handle<Exception>()
                    .WaitAndRetryAsync(
                        retryCount: retry,
                        sleepDurationProvider: retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)),
                        onRetry: (exception, timeSpan, context) => { });
                    
                var location = await GetOrFetchObject(async () => await policy.ExecuteAsync(async () =>
                {
                    try
                    {
                        if (locator.IsGeolocationAvailable && !locator.IsListening)
                            return await locator.GetPositionAsync(TimeSpan.FromSeconds(timeoutSeconds))
                                .ConfigureAwait(false);
                    }
                    catch (Exception)
                    {
                        throw;
                    }

                    // Null is returned when geolocation is unavailable or already listening. It is
                    // not retried, and it is cached like a real position until expiry.
                    return null;
                }), DateTimeOffset.Now.AddSeconds(cacheTimeSeconds)).ConfigureAwait(false);

                return location == null
                    ? new QueryResponse<Plugin.Geolocator.Abstractions.Position>(new UnknowLocationException())
                    : new QueryResponse<Plugin.Geolocator.Abstractions.Position>(location);
            }
            catch (Exception ex)
            {
                return new QueryResponse<Plugin.Geolocator.Abstractions.Position>(new UnknowLocationException("Geolocator Exception", ex));
            }
        }

        private static async Task<Plugin.Geolocator.Abstractions.Position> GetOrFetchObject(Func<Task<Plugin.Geolocator.Abstractions.Position>> fetchFun, DateTimeOffset absoluteExpiration = new DateTimeOffset())
        {
            if (DateTimeOffset.Now > ExpirationDate)
            {
                Location = await fetchFun();
                // The expiry was computed before the fetch started, so time spent on retries
                // shortens how long the result stays cached.
                ExpirationDate = absoluteExpiration;
            }

            return Location;
        }
    }
}
