/*
 * Returns facility summary results from Akavache's in-memory cache, calling the supplied fetch
 * function only on a miss, after expiration, or when a refresh is forced.
 */
namespace CyleRa.Business.Services.TeetimesResult
{
    using Akavache;
    using CyleRa.Mobile.Models.DataContracts;
    using Cylera.Mobile.TeetimesResult.Providers;

    using System;
    using System.Reactive.Linq;
    using System.Threading.Tasks;

    public class TeeTimesResultCacheProvider : ITeeTimesResultCacheProvider
    {
        /// <summary>
        /// A single fixed key, so every call shares one cache entry whatever the fetch function
        /// queries.
        /// </summary>
        private const string FacilitySummaryCollectionKey = "FacilitySummaryCollectionKey";

        public async Task<FacilitySummaryCollection> GetOrFetchResults(Func<Task<FacilitySummaryCollection>> fetchFun, DateTimeOffset expiration, bool force = false)
        {
            // Invalidating first forces a miss, so fetchFun runs and its result replaces the
            // entry.
            if (force)
            {
                await BlobCache.InMemory.InvalidateObject<FacilitySummaryCollection>(FacilitySummaryCollectionKey);
            }

            return await BlobCache.InMemory.GetOrFetchObject<FacilitySummaryCollection>(FacilitySummaryCollectionKey, fetchFun, expiration);
        }
    }
}
