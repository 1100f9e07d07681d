/*
 * Stores lists of entities in a blob cache under one key per set of facility ids, each entry
 * expiring after one day. Subclasses supply only the key prefix. Reads turn a missing or null
 * entry into an empty sequence. Writes run one at a time behind a semaphore, remove any old entry,
 * then insert the new list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Akavache;
using System.Reactive.Linq;

namespace CyleRa.Business.Store.Cache
{
    public abstract class OnlineStoreCache<T>
    {
        private const int CacheExpirationTimeInDays = 1;
        private readonly IBlobCache cache;
        /// <summary>
        /// Allows one insert at a time. Reads do not take it.
        /// </summary>
        private readonly SemaphoreSlim semaphoreSlim = new SemaphoreSlim(1, 1);

        protected abstract string Key { get; }

        public OnlineStoreCache(IBlobCache cache)
        {
            this.cache = cache ?? throw new ArgumentNullException(nameof(cache));
        }

        public async Task<IEnumerable<T>> GetAsync(IEnumerable<int> facilityIds) 
        {
            try
            {
                var key = this.GetKey(facilityIds);

                // A null stored value is also returned as an empty sequence.
                var facilityIdsInCache = await cache.GetObject<IEnumerable<T>>(key);

                return facilityIdsInCache ?? Enumerable.Empty<T>();
            }
            catch (KeyNotFoundException)
            {
                return Enumerable.Empty<T>();
            }
        }

        public async Task InsertAsync(IEnumerable<int> facilityIds, IEnumerable<T> entities)
        {
            await this.semaphoreSlim.WaitAsync();

            try
            {
                if (entities == null)
                {
                    // A null list is stored as empty, so a later read finds an entry rather than a
                    // missing key.
                    entities = Enumerable.Empty<T>(); 
                }

                //First invalidate if key already exists
                var key = this.GetKey(facilityIds);
                await this.cache.Invalidate(key);
                await this.cache.InsertObject(key, entities, TimeSpan.FromDays(CacheExpirationTimeInDays));
            }
            finally
            {
                // Released in finally so a failed cache call cannot block later inserts.
                this.semaphoreSlim.Release();
            }
        }

        /// <summary>
        /// The ids are sorted, so order does not matter. "MembershipsKey" with ids 3, 1, 2 gives
        /// "MembershipsKey_1_2_3". Duplicates are kept, and no ids gives "MembershipsKey_".
        /// </summary>
        private string GetKey(IEnumerable<int> facilityIds)
        {
            return this.Key + "_" + string.Join("_", from x in facilityIds orderby x select x);
        }
    }
}
