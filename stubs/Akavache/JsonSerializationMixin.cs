// Stand-in for Akavache's object extensions (JsonSerializationMixin, RelativeTimeMixin): objects
// are stored as JSON under their key, written and read with the JsonSerializerSettings registered in
// Splat's locator (as Akavache does), the stored value's declared type being T.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Akavache
{
    public static class JsonSerializationMixin
    {
        static JsonSerializerSettings Settings => Splat.Locator.Current.GetService<JsonSerializerSettings>();

        static byte[] Serialize<T>(T value) => Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value, typeof(T), Settings));

        static T Deserialize<T>(byte[] data) => JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(data), Settings);

        static string TypeKey<T>() => typeof(T).FullName;

        public static IObservable<Unit> InsertObject<T>(this IBlobCache blobCache, string key, T value, DateTimeOffset? absoluteExpiration = null)
        {
            if (blobCache is InMemoryBlobCache cache)
            {
                return cache.Insert(key, Serialize(value), absoluteExpiration, TypeKey<T>());
            }
            return blobCache.Insert(key, Serialize(value), absoluteExpiration);
        }

        public static IObservable<Unit> InsertObject<T>(this IBlobCache blobCache, string key, T value, TimeSpan expiration)
        {
            return blobCache.InsertObject(key, value, DateTimeOffset.Now + expiration);
        }

        public static IObservable<Unit> InsertObjects<T>(this IBlobCache blobCache, IDictionary<string, T> keyValuePairs, DateTimeOffset? absoluteExpiration = null)
        {
            foreach (var pair in keyValuePairs)
            {
                blobCache.InsertObject(pair.Key, pair.Value, absoluteExpiration);
            }
            return Observable.Return(Unit.Default);
        }

        public static IObservable<T> GetObject<T>(this IBlobCache blobCache, string key)
        {
            return blobCache.Get(key).Select(Deserialize<T>);
        }

        public static IObservable<IEnumerable<T>> GetAllObjects<T>(this IBlobCache blobCache)
        {
            var keys = blobCache is InMemoryBlobCache cache ? cache.KeysOfType(TypeKey<T>()) : Enumerable.Empty<string>();
            var values = new List<T>();
            foreach (var key in keys)
            {
                try
                {
                    values.Add(blobCache.GetObject<T>(key).Wait());
                }
                catch (KeyNotFoundException)
                {
                }
            }
            return Observable.Return<IEnumerable<T>>(values);
        }

        public static IObservable<DateTimeOffset?> GetObjectCreatedAt<T>(this IBlobCache blobCache, string key)
        {
            return blobCache.GetCreatedAt(key);
        }

        /// <summary>
        /// Returns the stored object, or fetches, stores and returns it when the key is missing or
        /// expired.
        /// </summary>
        public static IObservable<T> GetOrFetchObject<T>(this IBlobCache blobCache, string key, Func<IObservable<T>> fetchFunc, DateTimeOffset? absoluteExpiration = null)
        {
            return blobCache.GetObject<T>(key).Catch<T, KeyNotFoundException>(_ =>
                fetchFunc().SelectMany(value => blobCache.InsertObject(key, value, absoluteExpiration).Select(__ => value)));
        }

        public static IObservable<T> GetOrFetchObject<T>(this IBlobCache blobCache, string key, Func<Task<T>> fetchFunc, DateTimeOffset? absoluteExpiration = null)
        {
            return blobCache.GetOrFetchObject(key, () => fetchFunc().ToObservable(), absoluteExpiration);
        }

        public static IObservable<T> GetOrCreateObject<T>(this IBlobCache blobCache, string key, Func<T> fetchFunc, DateTimeOffset? absoluteExpiration = null)
        {
            return blobCache.GetOrFetchObject(key, () => Observable.Return(fetchFunc()), absoluteExpiration);
        }

        /// <summary>
        /// Yields the stored object first (when there is one), then the fetched one, which replaces
        /// it in the cache.
        /// </summary>
        public static IObservable<T> GetAndFetchLatest<T>(this IBlobCache blobCache, string key, Func<Task<T>> fetchFunc, Func<DateTimeOffset, bool> fetchPredicate = null, DateTimeOffset? absoluteExpiration = null, bool shouldInvalidateOnError = false, Func<T, bool> cacheValidationPredicate = null)
        {
            var cached = blobCache.GetObject<T>(key).Catch<T, KeyNotFoundException>(_ => Observable.Empty<T>());
            var fetched = Observable.Defer(() => fetchFunc().ToObservable())
                .SelectMany(value =>
                {
                    if (cacheValidationPredicate != null && !cacheValidationPredicate(value))
                    {
                        return Observable.Return(value);
                    }
                    return blobCache.InsertObject(key, value, absoluteExpiration).Select(_ => value);
                });
            return cached.Concat(fetched);
        }

        public static IObservable<Unit> InvalidateObject<T>(this IBlobCache blobCache, string key)
        {
            return blobCache.Invalidate(key);
        }

        public static IObservable<Unit> InvalidateObjects<T>(this IBlobCache blobCache, IEnumerable<string> keys)
        {
            foreach (var key in keys)
            {
                blobCache.Invalidate(key);
            }
            return Observable.Return(Unit.Default);
        }

        public static IObservable<Unit> InvalidateAllObjects<T>(this IBlobCache blobCache)
        {
            if (blobCache is InMemoryBlobCache cache)
            {
                foreach (var key in cache.KeysOfType(TypeKey<T>()))
                {
                    cache.Invalidate(key);
                }
            }
            return Observable.Return(Unit.Default);
        }

        public static IObservable<Unit> Insert(this IBlobCache blobCache, string key, byte[] data, TimeSpan expiration)
        {
            return blobCache.Insert(key, data, DateTimeOffset.Now + expiration);
        }
    }
}
