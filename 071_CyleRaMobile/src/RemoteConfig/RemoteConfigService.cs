/*
 * Chooses a typed configuration among a cached copy, a remote one and the built-in default held by
 * an IRemoteConfigManager. LoadConfigAsync reads the cache, fetches through the subclass's
 * GetReduceRemoteConfigAsync when forced or nothing is cached, and saves that result. It then sets
 * IsLoaded and raises OnConfigLoadedEvent. FetchConfigAsync is a fetch helper built on
 * CreateHttpClient and SerializerSettings.
 */
using System;
using System.Threading.Tasks;
using ModernHttpClient;
using Newtonsoft.Json;
using System.Diagnostics;
using System.Net.Http;

namespace CyleRa.Mobile.RemoteConfig
{
    public abstract class RemoteConfigService<T>
    {
        public EventHandler OnConfigLoadedEvent;
        internal VersionedConfig<T> _config;

        private readonly IRemoteConfigManager<T> _remoteConfigManager;

        public int MaxHoursSkipUpdate { get; set; } = 0;
        public RemoteConfigService(IRemoteConfigManager<T> remoteConfigManager)
        {
            _remoteConfigManager = remoteConfigManager;
        }

        public bool IsLoaded { get; private set; }

        /// <summary>
        /// Starts the load on the thread pool and returns at once without awaiting it, so
        /// completion shows only through IsLoaded and OnConfigLoadedEvent.
        /// </summary>
        public void LoadConfig(bool force = false) => Task.Run(() => LoadConfigAsync(force));

        /// <summary>
        /// Until a load has set _config, callers get the built-in static config.
        /// </summary>
        public VersionedConfig<T> Config => _config ?? _remoteConfigManager.StaticConfig;

        protected internal virtual async Task LoadConfigAsync(bool force = false)
        {
            VersionedConfig<T> savedConfigs = null;
            try
            {
                savedConfigs = await _remoteConfigManager.LoadSavedConfigAsync()
                                                         .ConfigureAwait(false);
            }
            catch (Exception e)
            {
                // A failed cache read leaves savedConfigs null, which sends control to the remote
                // fetch below.
                this.OnException(e);
            }

            var staticConfigs = _remoteConfigManager.StaticConfig;

            try
            {
                if (force || savedConfigs == null)
                {
                    var remoteConfigs = await GetReduceRemoteConfigAsync();

                    var versionedConfig = new VersionedConfig<T>
                    {
                        VersionString = _remoteConfigManager.ConfigVersion,
                        DateTime = DateTime.Now,
                        Configs = remoteConfigs
                    };

                    // Set before saving; if the save throws, the catch below overwrites it with
                    // the saved or static config.
                    _config = versionedConfig;
                    await _remoteConfigManager.SaveConfigAsync(versionedConfig)
                                              .ConfigureAwait(false);
                }
                else
                {
                    _config = (savedConfigs != null && staticConfigs.IsHigherVersionThan(savedConfigs)) ? staticConfigs : savedConfigs;
                }
            }
            catch (Exception e)
            {
                this.OnException(e);
                // When the fetch fails, static is used if nothing was cached or static is newer;
                // otherwise the cached copy is kept.
                _config = (savedConfigs == null || staticConfigs.IsHigherVersionThan(savedConfigs)) ? staticConfigs : savedConfigs;
            }
            // Set even after failures, so it means a config was chosen, not that the remote fetch
            // succeeded.
            this.IsLoaded = true;

            OnConfigLoadedEvent?.Invoke(null, null);
        }

        protected abstract Task<T> GetReduceRemoteConfigAsync();

        protected virtual HttpClient CreateHttpClient()
        {
            return new HttpClient(new NativeMessageHandler()
            {
                DisableCaching = true
            });
        }

        protected virtual async Task<T> FetchConfigAsync(string url, bool isLogDebug = false)
        {
            var responseBody = string.Empty;

            try
            {
                var client = CreateHttpClient();

                var response = await client.GetAsync(url).ConfigureAwait(false);
                response.EnsureSuccessStatusCode();

                responseBody = await response.Content.ReadAsStringAsync();

                if (isLogDebug)
                {
                    Debug.WriteLine(responseBody);
                }

                return JsonConvert.DeserializeObject<T>(responseBody, this.SerializerSettings);
            }
            catch (Exception e)
            {
                this.OnException(e);
            }

            // Any failure above, including a non-success status from EnsureSuccessStatusCode, ends
            // here with whatever Json.NET yields for an empty string.
            return JsonConvert.DeserializeObject<T>(string.Empty, this.SerializerSettings);
        }

        protected virtual JsonSerializerSettings SerializerSettings => new JsonSerializerSettings()
        {
            NullValueHandling = NullValueHandling.Ignore,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
        };

        protected virtual void OnException(Exception e)
        {
            Debug.WriteLine($"Remote config exception {e}");
        }
    }
}
