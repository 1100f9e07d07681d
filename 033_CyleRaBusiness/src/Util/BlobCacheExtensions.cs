using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;

namespace CyleRa.Business.Util
{
    public static class BlobCacheExtensions
    {
        /// <summary>
        /// The stored object, or default(T) when the key is missing or expired.
        /// </summary>
        public static async Task<T> GetObjectOrDefaultAsync<T>(this IBlobCache cache, string key)
        {
            try
            {
                return await cache.GetObject<T>(key);
            }
            catch (KeyNotFoundException)
            {
                return default(T);
            }
        }
    }
}
