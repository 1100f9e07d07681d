/*
 * Keeps a key/value store for the watch in memory and persists the whole table as one JSON file in
 * a cache folder. Each public method loads the table from disk on first use, then works on it
 * under a single-permit semaphore, and InsertObject and InvalidateObject write the table out
 * afterwards. Entries are filed under the type's full name joined to the key and hold the value as
 * JSON bytes with an optional expiry. LoadCacheIfNeeded and SaveCacheToStorage take the semaphore
 * themselves and SemaphoreSlim is not reentrant, so callers must release it before calling them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CyleRa.Compete.WatchApp.Core.Interfaces;
using Newtonsoft.Json;
using Xamarin.Essentials;

namespace CyleRa.Compete.WatchApp.Core.Services
{
	public class WatchCacheService : IWatchCacheService
	{
		protected SemaphoreSlim CacheLock { get; } = new SemaphoreSlim(1, 1);

		public static string FolderName { get; } = "WatchCaches";
		public static string CacheDirectory => FileSystem.CacheDirectory;
		public static string CachesFolderPath => Path.Combine(CacheDirectory, FolderName);

		protected string CacheFilePath { get; set; }

		protected CacheTable WatchCache { get; set; }

		public Task CreateCachesFolderIfNeeded()
		{
			var folderPath = CachesFolderPath;
			if (!Directory.Exists(folderPath))
			{
				Directory.CreateDirectory(folderPath);
			}

			return Task.FromResult(true);
		}

		protected async Task LoadCacheIfNeeded()
		{
			await CreateCachesFolderIfNeeded();
			await CacheLock.WaitAsync();
			try
			{
				if (WatchCache == null)
				{
					// Takes whichever file the folder listing returns first; with no file the
					// table stays null here until the finally block creates an empty one.
					CacheFilePath = Directory.GetFiles(CachesFolderPath)?.FirstOrDefault();
					if (!string.IsNullOrEmpty(CacheFilePath))
					{
						var fileReader = File.OpenText(CacheFilePath);
						var fileContents = fileReader != null ? await fileReader.ReadToEndAsync() : null;
						WatchCache = JsonConvert.DeserializeObject<CacheTable>(fileContents);
					}
				}
			}
			finally
			{
				// Running in finally makes WatchCache non-null after every attempt, including an
				// empty folder or a file that fails to parse, though the parse exception still
				// reaches the caller.
				WatchCache ??= new CacheTable();
				CacheLock.Release();
			}
		}

		protected async Task SaveCacheToStorage()
		{
			await CreateCachesFolderIfNeeded();
			await CacheLock.WaitAsync();

			try
			{
				if (WatchCache != null)
				{
					// Save the updated cache to a new file
					var fileName = Guid.NewGuid().ToString();
					var filePath = Path.Combine(CachesFolderPath, fileName);

					var fileContents = JsonConvert.SerializeObject(WatchCache);
					File.WriteAllText(filePath, fileContents);

					// Delete the old cache file if it exists
					if (!string.IsNullOrEmpty(CacheFilePath) &&
						 File.Exists(CacheFilePath))
					{
						File.Delete(CacheFilePath);
					}

					CacheFilePath = filePath;
				}
			}
			finally
			{
				CacheLock.Release();
			}
		}

		protected string GetTypePrefixedKey(string key, Type type)
		{
			// For example, key "AccountInfoKey" with T as AccountInfo gives AccountInfo's full
			// name followed by "_AccountInfoKey", so one key can hold separate values for
			// different types.
			return $"{type.FullName}_{key}";
		}

		protected byte[] Serialize<T>(T value)
		{
			// TypeNameHandling.Auto writes type names only where the runtime type differs from the
			// declared one, which lets Deserialize rebuild derived types.
			var jsonString = JsonConvert.SerializeObject(value, SerializerSettings);
			return Encoding.UTF8.GetBytes(jsonString);
		}

		protected T Deserialize<T>(byte[] data)
		{
			var jsonString = Encoding.UTF8.GetString(data, 0, data.Length);
			return JsonConvert.DeserializeObject<T>(jsonString, SerializerSettings);
		}

		#region IWatchCacheService Methods

		public async Task<T> GetObject<T>(string key)
		{
			if (key == null)
			{
				throw new ArgumentNullException(nameof(key));
			}

			await LoadCacheIfNeeded();

			var objectType = typeof(T);
			var typeKey = GetTypePrefixedKey(key, objectType);
			await CacheLock.WaitAsync();
			try
			{
				// A missing key falls through to the KeyNotFoundException below; an expired or
				// mismatched entry is removed from memory and default is returned, and that
				// removal reaches disk only with a later insert or invalidate.
				if (WatchCache.TryGetValue(typeKey, out var entry))
				{
					var didEntryExpire = entry.IsExpired;
					var didKeyMatch = string.Equals(key, entry.Key);
					var didTypeMatch = string.Equals(objectType.FullName, entry.TypeName);

					if (didKeyMatch && didTypeMatch && !didEntryExpire)
					{
						return Deserialize<T>(entry.Value);
					}

					// Key or Type mismatch, remove from cache and return default
					WatchCache.Remove(typeKey);
					return default;
				}
			}
			finally
			{
				CacheLock.Release();
			}

			throw new KeyNotFoundException(nameof(key));   
		}

		public async Task InsertObject<T>(string key, T value, TimeSpan? expiration = null)
		{
			if (key == null) 
			{
				throw new ArgumentNullException(nameof(key));
			}

			if (value == null)
			{
				throw new ArgumentNullException(nameof(value));
			}

			await LoadCacheIfNeeded();

			var objectType = typeof(T);
			var typeKey = GetTypePrefixedKey(key, objectType);
			// Expiry is stored in UTC, and a null expiration stores null.
			var entry = new CacheEntry
			{
				Key = key,
				Value = Serialize(value),
				TypeName = objectType.FullName,
				ExpiresAt = expiration.HasValue ? (DateTime?)DateTime.UtcNow.Add(expiration.Value) : null
			};
			await CacheLock.WaitAsync();
			try
			{
				// Dictionary.Add throws ArgumentException if typeKey already exists, so replacing
				// a value needs InvalidateObject first.
				WatchCache.Add(typeKey, entry);
			}
			finally
			{
				CacheLock.Release();
			}

			await SaveCacheToStorage();
		}

		public async Task InvalidateObject<T>(string key)
		{
			if (key == null)
			{
				throw new ArgumentNullException(nameof(key));
			}

			await LoadCacheIfNeeded();

			var typeKey = GetTypePrefixedKey(key, typeof(T));
			await CacheLock.WaitAsync();
			try
			{
				if (WatchCache.ContainsKey(typeKey))
				{
					WatchCache.Remove(typeKey);
				}
			}
			finally
			{
				CacheLock.Release();
			}

			await SaveCacheToStorage();
		}

		#endregion

		#region Helper Classes and Properties

		private static JsonSerializerSettings _serializerSettings; 
		/// <summary>
		/// Built on first access and shared by every instance.
		/// </summary>
		private static JsonSerializerSettings SerializerSettings => 
			_serializerSettings ??= new JsonSerializerSettings
			{
				TypeNameHandling = TypeNameHandling.Auto,
				NullValueHandling = NullValueHandling.Ignore
			};

		[DataContract]
		protected class CacheTable : Dictionary<string, CacheEntry>
		{ }

		[DataContract]
		protected class CacheEntry
		{
			[DataMember(Name = "key")]
			public string Key { get; set; }

			[DataMember(Name = "value")]
			public byte[] Value { get; set; }

			[DataMember(Name = "typeName")]
			public string TypeName { get; set; }

			[DataMember(Name = "expiresAt")]
			public DateTime? ExpiresAt { get; set; }

			[IgnoreDataMember]
			public bool IsExpired => (ExpiresAt ?? DateTime.MaxValue) <= DateTime.UtcNow;
		}

		#endregion
	}
}
