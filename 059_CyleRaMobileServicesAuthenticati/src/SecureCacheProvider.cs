/*
 * Wraps an Akavache secure blob cache in async methods that get, insert and invalidate typed
 * objects and save logins. The protected cache field is shared with subclasses.
 */
using Akavache;
using Cylera.Mobile.Services.Common.Providers;
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace CyleRa.Mobile.Services.AuthenticationServiceRefit
{
    public class SecureCacheProvider : ISecureCacheProvider
    {
        protected readonly ISecureBlobCache cache;

        public SecureCacheProvider(ISecureBlobCache cache)
        {
            // A null cache is rejected here, so every method can use the field without a check.
            this.cache = cache ?? throw new ArgumentNullException(nameof(cache));
        }

        /// <summary>
        /// A missing key yields default(T), for example null for a class, and GetOrCreateObject
        /// also stores that value under the key.
        /// </summary>
        public async Task<T> GetObjectAsync<T>(string cacheKey)
            => await cache.GetOrCreateObject(cacheKey, () => default(T));

        public async Task InsertObjectAsync<T>(string cacheKey, T obj)
            => await cache.InsertObject(cacheKey, obj);

        public async Task InvalidateObjectAsync<T>(string cacheKey)
            => await cache.InvalidateObject<T>(cacheKey);

        public async Task SaveLoginAsync(string username, string password, string cacheKey)
            => await cache.SaveLogin(username, password, cacheKey);
    }
}
