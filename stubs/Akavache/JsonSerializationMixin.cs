// Stand-in for Akavache's object helpers (the package is not served): objects are stored as JSON,
// so each read gives a fresh copy. Only the members that the project's files call.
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
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
        };

        private static string ObjectKey<T>(IBlobCache blobCache, string key) =>
            blobCache is InMemoryBlobCache ? key : typeof(T).FullName + "___" + key;

        public static IObservable<Unit> InsertObject<T>(this IBlobCache blobCache, string key, T value, DateTimeOffset? absoluteExpiration = null)
        {
            var data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value, Settings));
            return blobCache is InMemoryBlobCache memory
                ? memory.Insert(key, data, typeof(T).FullName, absoluteExpiration)
                : blobCache.Insert(ObjectKey<T>(blobCache, key), data, absoluteExpiration);
        }

        public static IObservable<T> GetObject<T>(this IBlobCache blobCache, string key)
        {
            return blobCache.Get(ObjectKey<T>(blobCache, key))
                .Select(data => JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(data), Settings));
        }

        public static IObservable<IEnumerable<T>> GetAllObjects<T>(this IBlobCache blobCache)
        {
            var keys = blobCache is InMemoryBlobCache memory ? memory.KeysOfType(typeof(T).FullName) : Enumerable.Empty<string>();
            return keys.ToObservable()
                .SelectMany(k => blobCache.GetObject<T>(k).Catch(Observable.Empty<T>()))
                .ToList()
                .Select(list => list.AsEnumerable());
        }

        /// <summary>
        /// The cached object, or the fetched one, which is then cached; a failed fetch is not
        /// cached.
        /// </summary>
        public static IObservable<T> GetOrFetchObject<T>(this IBlobCache blobCache, string key, Func<Task<T>> fetchFunc, DateTimeOffset? absoluteExpiration = null)
        {
            return blobCache.GetObject<T>(key).Catch<T, KeyNotFoundException>(_ =>
                Observable.FromAsync(fetchFunc)
                    .SelectMany(value => blobCache.InsertObject(key, value, absoluteExpiration).Select(__ => value)));
        }

        public static IObservable<T> GetOrFetchObject<T>(this IBlobCache blobCache, string key, Func<IObservable<T>> fetchFunc, DateTimeOffset? absoluteExpiration = null)
        {
            return blobCache.GetOrFetchObject(key, () => fetchFunc().ToTask(), absoluteExpiration);
        }

        public static IObservable<T> GetOrCreateObject<T>(this IBlobCache blobCache, string key, Func<T> fetchFunc, DateTimeOffset? absoluteExpiration = null)
        {
            return blobCache.GetOrFetchObject(key, () => Task.FromResult(fetchFunc()), absoluteExpiration);
        }

        public static IObservable<Unit> InvalidateObject<T>(this IBlobCache blobCache, string key)
        {
            return blobCache.Invalidate(ObjectKey<T>(blobCache, key));
        }
    }

    public static class RelativeTimeMixin
    {
        public static IObservable<Unit> InsertObject<T>(this IBlobCache blobCache, string key, T value, TimeSpan expiration)
        {
            return blobCache.InsertObject(key, value, DateTimeOffset.Now + expiration);
        }
    }
}
