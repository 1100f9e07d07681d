/*
 * Caches expanded rows by facility id in one process-wide instance, with each static method
 * locking that instance. A Guid tags the current cache generation: UpdateCacheId empties the cache
 * whenever a different id is given, and then stores the new id. Lock re-entry lets UpdateCacheId
 * call ClearCache while holding the lock.
 */
namespace Cylera.Mobile.TeetimesResult.ViewModels {

    using System;
    using System.Collections.Generic;

    public class TeetimeSharedCache {

        private static readonly TeetimeSharedCache instance = new TeetimeSharedCache();

        private IDictionary<long, TeetimeExpandedRow> cache;

        private Guid guid;

        private TeetimeSharedCache() {
            this.cache = new Dictionary<long, TeetimeExpandedRow>();
            this.guid = Guid.Empty;
        }

        public static bool TryGetValue(long key, out TeetimeExpandedRow result) {
            lock (instance) {
                return instance.cache.TryGetValue(key, out result);
            }
        }

        public static void SetValue(long key, TeetimeExpandedRow result) {
            lock (instance) {
                // An indexer write replaces an existing row for the same facility instead of
                // throwing.
                instance.cache[key] = result;
            }
        }

        public static void UpdateCacheId(Guid guid) {
            lock (instance) {
                if (instance.guid != guid) {
                    ClearCache();
                }
                instance.guid = guid;
            }
        }

        public static void ClearCache() {
            // clears the shared cache
            lock (instance) {
                // Swaps in a new dictionary and resets the id, so the next UpdateCacheId with any
                // non-empty id clears again.
                instance.cache = new Dictionary<long, TeetimeExpandedRow>();
                instance.guid = Guid.Empty;
            }
        }
    }
}
