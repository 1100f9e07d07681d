/*
 * Cache provider that stores nothing: every lookup misses and every write, removal or refresh is
 * dropped. Methods given a callback or fallback simply invoke it on each call and return its
 * result, so the data source is hit every time. Methods given only a key return default(TItem) or
 * an empty sequence. Keys, caching levels, entry options and the caller-info arguments are
 * accepted but never read, so this type can fill any ICachingProvider slot where caching should be
 * switched off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace Golf.Abstractions.Caching
{
    public class NullCachingProvider : ICachingProvider
    {
        public TItem Get<TItem>(string key, Func<TItem> callback, CachingLevel cachingLevel, CacheEntryOptions cacheEntryOptions, string methodName = null, string filePath = null, int lineNumber = 0)
        {
            // No cache to consult, so the callback runs on every call, and an exception it throws
            // reaches the caller unchanged.
            return callback();
        }

        public TItem GetAndFetch<TItem>(string key, Func<TItem> callback, CachingLevel cachingLevel, CacheEntryOptions cacheEntryOptions, string methodName = null, string filePath = null, int lineNumber = 0)
        {
            // Same as Get: with nothing cached there is no stored value to return first, so the
            // callback result is returned directly.
            return callback();
        }

        public TItem Get<TItem>(string key, [CallerMemberName] string methodName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            // With no callback to fall back on, a lookup is always a miss: null for reference
            // types, the zero value for value types.
            return default(TItem);
        }

        public async Task<TItem> GetAsync<TItem>(string key, Func<CancellationToken, Task<TItem>> callback, CachingLevel cachingLevel, CacheEntryOptions cacheEntryOptions, CancellationToken cancellationToken, string methodName = null, string filePath = null, int lineNumber = 0)
        {
            // The caller's cancellation token is forwarded to the callback untouched; the provider
            // itself never checks it.
            return await callback(cancellationToken);
        }

        public async Task<TItem> GetAndFetchAsync<TItem>(string key, Func<CancellationToken, Task<TItem>> callback, CachingLevel cachingLevel, CacheEntryOptions cacheEntryOptions, CancellationToken cancellationToken, string methodName = null, string filePath = null, int lineNumber = 0)
        {
            return await callback(cancellationToken);
        }

        public async Task<IEnumerable<T>> GetSetByKeyAsync<T, TKey>(IEnumerable<TKey> keys, Func<T, TKey> keySelector, string cacheKeyPrefix, Func<IEnumerable<TKey>, CancellationToken, Task<IEnumerable<T>>> fallbackFunc, CachingLevel cachingLevel, CacheEntryOptions cacheEntryOptions, CancellationToken cancellationToken, string methodName = null, string filePath = null, int lineNumber = 0)
        {
            // Every requested key counts as a miss, so the whole key set goes to the fallback in
            // one call and keySelector is never used.
            return await fallbackFunc(keys, cancellationToken);
        }

        public async Task<IEnumerable<T>> GetSetByKeyAsync<T, TKey>(IEnumerable<TKey> keys, string cacheKeyPrefix, CancellationToken cancellationToken, string methodName = null, string filePath = null, int lineNumber = 0)
        {
            // Key-only set lookups return an empty sequence, never null, so callers can enumerate
            // the result without a null check.
            return Enumerable.Empty<T>();
        }

        public async Task<IEnumerable<T>> GetSetByKeyAndFetchAsync<T, TKey>(IEnumerable<TKey> keys, Func<T, TKey> keySelector, string cacheKeyPrefix, Func<IEnumerable<TKey>, CancellationToken, Task<IEnumerable<T>>> refreshFunc, CachingLevel cachingLevel, CacheEntryOptions cacheEntryOptions, CancellationToken cancellationToken, string methodName = null, string filePath = null, int lineNumber = 0)
        {
            // As with GetSetByKeyAsync, all keys go to refreshFunc in a single call.
            return await refreshFunc(keys, cancellationToken);
        }

        public async Task<TItem> GetAsync<TItem>(string key, CancellationToken cancellationToken, [CallerMemberName] string methodName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
            return default(TItem);
        }

        /// <summary>
        /// Writes are discarded, so a later Get or GetAsync for the same key still returns the
        /// default value.
        /// </summary>
        public void Set<TItem>(string key, TItem data, CachingLevel cachingLevel, CacheEntryOptions cacheEntryOptions, [CallerMemberName] string methodName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {
        }

        public async Task SetAsync<TItem>(string key, TItem data, CachingLevel cachingLevel, CacheEntryOptions cacheEntryOptions, CancellationToken cancellationToken, [CallerMemberName] string methodName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {

        }

        public async Task SetMultipleAsync<TItem, TKey>(string keyPrefix, IEnumerable<TItem> items, Func<TItem, TKey> keySelector, CachingLevel cachingLevel, CacheEntryOptions cacheEntryOptions, CancellationToken cancellationToken, string methodName = null, string filePath = null, int lineNumber = 0)
        {

        }

        public void Remove(string key, [CallerMemberName] string methodName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {

        }

        public async Task RemoveAsync(string key, CancellationToken cancellationToken, string methodName = null, string filePath = null, int lineNumber = 0)
        {

        }

        public void Refresh(string key, [CallerMemberName] string methodName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0)
        {

        }

        public async Task RefreshAsync(string key, CancellationToken cancellationToken, string methodName = null, string filePath = null, int lineNumber = 0)
        {

        }
    }
}
