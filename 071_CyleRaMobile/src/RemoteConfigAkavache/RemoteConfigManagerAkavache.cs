/*
 * Implements the config store over an Akavache IBlobCache, keeping one VersionedConfig under
 * CacheKey. The built-in config is wrapped at construction with the given version and the current
 * time. Cache errors are reported to OnException and swallowed.
 */
using Akavache;
using CyleRa.Mobile.RemoteConfig;
using System;
using System.Diagnostics;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace CyleRa.Mobile.RemoteConfigAkavache
{
    public class RemoteConfigManagerAkavache<T> : IRemoteConfigManager<T>
    {
        private readonly string _configVersion;
        private readonly VersionedConfig<T> _staticConfig;
        private readonly IBlobCache _cache;

        /// <summary>
        /// Changing this after a save makes LoadSavedConfigAsync look under the new key and miss
        /// the earlier entry.
        /// </summary>
        public string CacheKey { get; set; } = "AppConfigRemotable";

        public RemoteConfigManagerAkavache(string configVersion, T staticConfig, IBlobCache cache)
        {
            _configVersion = configVersion;
            _staticConfig = new VersionedConfig<T>()
            {
                DateTime = DateTime.Now,
                VersionString = configVersion,
                Configs = staticConfig
            };
            _cache = cache;
        }

        public string ConfigVersion => _configVersion;

        public VersionedConfig<T> StaticConfig => _staticConfig;

        public virtual async Task SaveConfigAsync(VersionedConfig<T> configData)
        {
            try
            {
                // Remove last configuration
                await _cache.Invalidate(CacheKey);

                // Save last on cache
                await _cache.InsertObject(CacheKey, configData);
            }
            catch (Exception e)
            {
                // Swallowed, so callers such as RemoteConfigService see the save as completed.
                this.OnException(e);
            }
        }

        public virtual async Task<VersionedConfig<T>> LoadSavedConfigAsync()
        {
            try
            {
                // Awaiting the observable relies on System.Reactive.Linq; a missing key makes
                // GetObject throw, which the catch turns into null so the service fetches
                // remotely.
                return await _cache.GetObject<VersionedConfig<T>>(CacheKey);
            }
            catch (Exception e)
            {
                this.OnException(e);
            }

            return null;
        }

        protected virtual void OnException(Exception e)
        {
            Debug.WriteLine($"Exception {e}");
        }
    }
}
