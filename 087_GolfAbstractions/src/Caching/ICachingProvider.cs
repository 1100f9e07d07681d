using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace Golf.Abstractions.Caching
{
    /// <summary>
    /// Reads and writes cached items by key, running the callback where the item is not cached.
    /// </summary>
    public interface ICachingProvider
    {
        TItem Get<TItem>(string key, Func<TItem> callback, CachingLevel cachingLevel, CacheEntryOptions cacheEntryOptions, [CallerMemberName] string methodName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);

        TItem GetAndFetch<TItem>(string key, Func<TItem> callback, CachingLevel cachingLevel, CacheEntryOptions cacheEntryOptions, [CallerMemberName] string methodName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);

        TItem Get<TItem>(string key, [CallerMemberName] string methodName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);

        Task<TItem> GetAsync<TItem>(string key, Func<CancellationToken, Task<TItem>> callback, CachingLevel cachingLevel, CacheEntryOptions cacheEntryOptions, CancellationToken cancellationToken, [CallerMemberName] string methodName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);

        Task<TItem> GetAndFetchAsync<TItem>(string key, Func<CancellationToken, Task<TItem>> callback, CachingLevel cachingLevel, CacheEntryOptions cacheEntryOptions, CancellationToken cancellationToken, [CallerMemberName] string methodName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);

        Task<IEnumerable<T>> GetSetByKeyAsync<T, TKey>(IEnumerable<TKey> keys, Func<T, TKey> keySelector, string cacheKeyPrefix, Func<IEnumerable<TKey>, CancellationToken, Task<IEnumerable<T>>> fallbackFunc, CachingLevel cachingLevel, CacheEntryOptions cacheEntryOptions, CancellationToken cancellationToken, [CallerMemberName] string methodName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);

        Task<IEnumerable<T>> GetSetByKeyAsync<T, TKey>(IEnumerable<TKey> keys, string cacheKeyPrefix, CancellationToken cancellationToken, [CallerMemberName] string methodName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);

        Task<IEnumerable<T>> GetSetByKeyAndFetchAsync<T, TKey>(IEnumerable<TKey> keys, Func<T, TKey> keySelector, string cacheKeyPrefix, Func<IEnumerable<TKey>, CancellationToken, Task<IEnumerable<T>>> refreshFunc, CachingLevel cachingLevel, CacheEntryOptions cacheEntryOptions, CancellationToken cancellationToken, [CallerMemberName] string methodName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);

        Task<TItem> GetAsync<TItem>(string key, CancellationToken cancellationToken, [CallerMemberName] string methodName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);

        void Set<TItem>(string key, TItem data, CachingLevel cachingLevel, CacheEntryOptions cacheEntryOptions, [CallerMemberName] string methodName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);

        Task SetAsync<TItem>(string key, TItem data, CachingLevel cachingLevel, CacheEntryOptions cacheEntryOptions, CancellationToken cancellationToken, [CallerMemberName] string methodName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);

        Task SetMultipleAsync<TItem, TKey>(string keyPrefix, IEnumerable<TItem> items, Func<TItem, TKey> keySelector, CachingLevel cachingLevel, CacheEntryOptions cacheEntryOptions, CancellationToken cancellationToken, [CallerMemberName] string methodName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);

        void Remove(string key, [CallerMemberName] string methodName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);

        Task RemoveAsync(string key, CancellationToken cancellationToken, [CallerMemberName] string methodName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);

        void Refresh(string key, [CallerMemberName] string methodName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);

        Task RefreshAsync(string key, CancellationToken cancellationToken, [CallerMemberName] string methodName = null, [CallerFilePath] string filePath = null, [CallerLineNumber] int lineNumber = 0);
    }
}
