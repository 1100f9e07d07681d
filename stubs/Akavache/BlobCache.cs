// Stand-in for Akavache (not served): the blob caches the code names (BlobCache.LocalMachine,
// UserAccount, Secure, InMemory) with keys, absolute expiry and creation times. The blobs are kept
// in memory for the life of the process; a persistent cache made with a file (as a device's app
// keeps blobs.db, userblobs.db and secret.db in its data folder) also keeps them in that file
// (JSON, not SQLite) and reads them back when made again.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;

namespace Akavache
{
    public interface IBlobCache : IDisposable
    {
        IObservable<Unit> Insert(string key, byte[] data, DateTimeOffset? absoluteExpiration = null);
        IObservable<byte[]> Get(string key);
        IObservable<IEnumerable<string>> GetAllKeys();
        IObservable<DateTimeOffset?> GetCreatedAt(string key);
        IObservable<Unit> Flush();
        IObservable<Unit> Invalidate(string key);
        IObservable<Unit> InvalidateAll();
        IObservable<Unit> Vacuum();
        IScheduler Scheduler { get; }
    }

    public interface ISecureBlobCache : IBlobCache
    {
    }

    /// <summary>
    /// Keeps each entry with its creation time and optional expiry; an expired entry reads as
    /// missing (KeyNotFoundException), as in Akavache.
    /// </summary>
    public class InMemoryBlobCache : ISecureBlobCache
    {
        protected class Entry
        {
            public byte[] Value;
            public DateTimeOffset CreatedAt;
            public DateTimeOffset? ExpiresAt;
            public string TypeName;
        }

        protected readonly Dictionary<string, Entry> entries = new Dictionary<string, Entry>();

        /// <summary>Called (under the entries' lock) after each change; a persistent cache writes its file.</summary>
        protected virtual void Changed()
        {
        }

        public IScheduler Scheduler => System.Reactive.Concurrency.Scheduler.Default;

        public IObservable<Unit> Insert(string key, byte[] data, DateTimeOffset? absoluteExpiration = null)
        {
            return Insert(key, data, absoluteExpiration, null);
        }

        internal IObservable<Unit> Insert(string key, byte[] data, DateTimeOffset? absoluteExpiration, string typeName)
        {
            lock (entries)
            {
                entries[key] = new Entry { Value = data, CreatedAt = DateTimeOffset.Now, ExpiresAt = absoluteExpiration, TypeName = typeName };
                Changed();
            }
            return Observable.Return(Unit.Default);
        }

        Entry Find(string key)
        {
            lock (entries)
            {
                if (key == null || !entries.TryGetValue(key, out var entry))
                {
                    return null;
                }
                if (entry.ExpiresAt != null && entry.ExpiresAt.Value <= DateTimeOffset.Now)
                {
                    entries.Remove(key);
                    return null;
                }
                return entry;
            }
        }

        public IObservable<byte[]> Get(string key)
        {
            var entry = Find(key);
            return entry == null
                ? Observable.Throw<byte[]>(new KeyNotFoundException($"The given key '{key}' was not present in the cache."))
                : Observable.Return(entry.Value);
        }

        internal IEnumerable<string> KeysOfType(string typeName)
        {
            lock (entries)
            {
                return entries.Where(e => e.Value.TypeName == typeName).Select(e => e.Key).ToList()
                    .Where(k => Find(k) != null).ToList();
            }
        }

        public IObservable<IEnumerable<string>> GetAllKeys()
        {
            List<string> keys;
            lock (entries)
            {
                keys = entries.Keys.ToList();
            }
            return Observable.Return<IEnumerable<string>>(keys.Where(k => Find(k) != null).ToList());
        }

        public IObservable<DateTimeOffset?> GetCreatedAt(string key)
        {
            return Observable.Return(Find(key)?.CreatedAt);
        }

        public IObservable<Unit> Flush() => Observable.Return(Unit.Default);

        public IObservable<Unit> Vacuum()
        {
            List<string> keys;
            lock (entries)
            {
                keys = entries.Keys.ToList();
            }
            foreach (var key in keys)
            {
                Find(key);
            }
            return Observable.Return(Unit.Default);
        }

        public IObservable<Unit> Invalidate(string key)
        {
            lock (entries)
            {
                if (key != null && entries.Remove(key))
                {
                    Changed();
                }
            }
            return Observable.Return(Unit.Default);
        }

        public IObservable<Unit> InvalidateAll()
        {
            lock (entries)
            {
                entries.Clear();
                Changed();
            }
            return Observable.Return(Unit.Default);
        }

        public void Dispose()
        {
        }
    }

    public static class BlobCache
    {
        static IBlobCache localMachine;
        static IBlobCache userAccount;
        static ISecureBlobCache secure;
        static IBlobCache inMemory;

        public static string ApplicationName { get; set; }

        public static IBlobCache LocalMachine
        {
            get => localMachine ?? (localMachine = new Sqlite3.SQLitePersistentBlobCache());
            set => localMachine = value;
        }

        public static IBlobCache UserAccount
        {
            get => userAccount ?? (userAccount = new Sqlite3.SQLitePersistentBlobCache());
            set => userAccount = value;
        }

        public static ISecureBlobCache Secure
        {
            get => secure ?? (secure = new Sqlite3.SQLitePersistentBlobCache());
            set => secure = value;
        }

        public static IBlobCache InMemory
        {
            get => inMemory ?? (inMemory = new InMemoryBlobCache());
            set => inMemory = value;
        }

        public static void EnsureInitialized()
        {
        }
    }
}

namespace Akavache.Sqlite3
{
    using Newtonsoft.Json;

    /// <summary>
    /// Stands in for Akavache's SQLite-backed cache, which the code names to keep it from being
    /// trimmed; made with no file it keeps its blobs in memory, with a file it also keeps them there
    /// (each change written whole, a quit while writing leaving the earlier file).
    /// </summary>
    public class SQLitePersistentBlobCache : InMemoryBlobCache
    {
        readonly string databaseFile;

        public SQLitePersistentBlobCache()
        {
        }

        public SQLitePersistentBlobCache(string databaseFile)
        {
            this.databaseFile = databaseFile;
            if (File.Exists(databaseFile))
            {
                foreach (var e in JsonConvert.DeserializeObject<Dictionary<string, Entry>>(File.ReadAllText(databaseFile)))
                {
                    entries[e.Key] = e.Value;
                }
            }
        }

        protected override void Changed()
        {
            if (databaseFile == null)
            {
                return;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(databaseFile)));
            // Written beside it and renamed over it, so that a quit while writing leaves the file
            // whole, as SQLite's journal does.
            File.WriteAllText(databaseFile + ".tmp", JsonConvert.SerializeObject(entries));
            File.Move(databaseFile + ".tmp", databaseFile, true);
        }
    }

    /// <summary>Akavache's encrypted cache: the stand-in keeps its blobs as the persistent cache does.</summary>
    public class SQLiteEncryptedBlobCache : SQLitePersistentBlobCache
    {
        public SQLiteEncryptedBlobCache(string databaseFile) : base(databaseFile)
        {
        }
    }
}
