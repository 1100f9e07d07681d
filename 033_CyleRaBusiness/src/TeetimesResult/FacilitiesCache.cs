namespace CyleRa.Business.TeetimesResult
{
    using Akavache;
    using Cylera.Smart.Play.ViewModels.LandingPage;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reactive.Linq;
    using System.Threading.Tasks;

    /// <summary>
    /// A repository that stores facilities in a cache, see <see cref="IFacilitiesCache"/>
    /// </summary>
    public class FacilitiesCache : IFacilitiesCache
    {
        /// <summary>
        /// Cached filters expire one day after each insert, so a player's choices last about a day.
        /// </summary>
        private const int CacheExpirationTimeInDays = 1;
        private readonly IBlobCache cache;
        /// <summary>
        /// A single slot lets only one insert run at a time, so one call's invalidate and write
        /// can't interleave with another's.
        /// </summary>
        private readonly System.Threading.SemaphoreSlim semaphoreSlim = new System.Threading.SemaphoreSlim(1, 1);

        private readonly string FacilitiesKey = "FacilitiesKey";

        /// <summary>
        /// Constructor for the cache storage
        /// </summary>
        /// <param name="cache"></param>
        public FacilitiesCache(IBlobCache cache)
        {
            this.cache = cache ?? throw new ArgumentNullException(nameof(cache));
        }

        /// <summary>
        /// Asynchronously retrieve all of the <see cref="FacilityFilter"/> entries
        /// </summary>
        /// <returns>all <see cref="FacilityFilter"/> entries in the repository</returns>
        public async Task<IEnumerable<FacilityFilter>> GetAllAsync()
        {
            try
            {
                return await cache.GetObject<IEnumerable<FacilityFilter>>(FacilitiesKey);
            }
            catch(KeyNotFoundException)
            {
                // A missing or expired key gives an empty list instead of an error, so callers can
                // treat "nothing cached" as "no filters".
                return Enumerable.Empty<FacilityFilter>();
            }
            catch(Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Asynchronously store the set of provided <see cref="FacilityFilter"/> entries
        /// </summary>
        /// <param name="facilities">the <see cref="FacilityFilter"/> entries to store</param>
        /// <returns>void</returns>
        public async Task InsertAsync(IEnumerable<FacilityFilter> facilities)
        {
            await semaphoreSlim.WaitAsync();
            try
            {
                // The old entry is removed first; the new one then gets a fresh one-day expiry.
                await cache.Invalidate(FacilitiesKey);
                await cache.InsertObject(FacilitiesKey, facilities, TimeSpan.FromDays(CacheExpirationTimeInDays));
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }
    }
}
