// Stand-in for Akavache's blob caches (the package is not served): kept in memory for the life of
// the process, with expiry. Only the members that the project's files call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;

namespace Akavache
{
    public interface IBlobCache : IDisposable
    {
        IObservable<Unit> Insert(string key, byte[] data, DateTimeOffset? absoluteExpiration = null);

        /// <summary>
        /// Fails with KeyNotFoundException for a missing or expired key.
        /// </summary>
        IObservable<byte[]> Get(string key);

        IObservable<IEnumerable<string>> GetAllKeys();

        IObservable<DateTimeOffset?> GetCreatedAt(string key);

        IObservable<Unit> Invalidate(string key);

        IObservable<Unit> InvalidateAll();

        IObservable<Unit> Flush();
    }

    public static class BlobCache
    {
        public static string ApplicationName { get; set; }

        public static IBlobCache LocalMachine { get; set; } = new InMemoryBlobCache();

        public static IBlobCache UserAccount { get; set; } = new InMemoryBlobCache();

        public static IBlobCache Secure { get; set; } = new InMemoryBlobCache();

        public static IBlobCache InMemory { get; set; } = new InMemoryBlobCache();
    }

    public class InMemoryBlobCache : IBlobCache
    {
        private readonly Dictionary<string, (byte[] Data, string TypeName, DateTimeOffset Created, DateTimeOffset? Expires)> entries =
            new Dictionary<string, (byte[], string, DateTimeOffset, DateTimeOffset?)>();

        public IObservable<Unit> Insert(string key, byte[] data, DateTimeOffset? absoluteExpiration = null)
        {
            return Insert(key, data, null, absoluteExpiration);
        }

        /// <summary>
        /// Objects are kept under their own key with their type's name, so Invalidate(key) drops
        /// them too.
        /// </summary>
        internal IObservable<Unit> Insert(string key, byte[] data, string typeName, DateTimeOffset? absoluteExpiration)
        {
            lock (entries)
            {
                entries[key] = (data, typeName, DateTimeOffset.Now, absoluteExpiration);
            }
            return Observable.Return(Unit.Default);
        }

        internal IEnumerable<string> KeysOfType(string typeName)
        {
            lock (entries)
            {
                var now = DateTimeOffset.Now;
                return entries.Where(e => e.Value.TypeName == typeName && (e.Value.Expires == null || e.Value.Expires > now)).Select(e => e.Key).ToList();
            }
        }

        public IObservable<byte[]> Get(string key)
        {
            lock (entries)
            {
                if (entries.TryGetValue(key, out var entry))
                {
                    if (entry.Expires == null || entry.Expires > DateTimeOffset.Now)
                    {
                        return Observable.Return(entry.Data);
                    }
                    entries.Remove(key);
                }
            }
            return Observable.Throw<byte[]>(new KeyNotFoundException($"The given key '{key}' was not present in the cache."));
        }

        public IObservable<IEnumerable<string>> GetAllKeys()
        {
            lock (entries)
            {
                var now = DateTimeOffset.Now;
                return Observable.Return(entries.Where(e => e.Value.Expires == null || e.Value.Expires > now).Select(e => e.Key).ToList().AsEnumerable());
            }
        }

        public IObservable<DateTimeOffset?> GetCreatedAt(string key)
        {
            lock (entries)
            {
                return Observable.Return(entries.TryGetValue(key, out var entry) ? entry.Created : (DateTimeOffset?)null);
            }
        }

        public IObservable<Unit> Invalidate(string key)
        {
            lock (entries)
            {
                entries.Remove(key);
            }
            return Observable.Return(Unit.Default);
        }

        public IObservable<Unit> InvalidateAll()
        {
            lock (entries)
            {
                entries.Clear();
            }
            return Observable.Return(Unit.Default);
        }

        public IObservable<Unit> Flush() => Observable.Return(Unit.Default);

        public void Dispose()
        {
        }
    }
}
