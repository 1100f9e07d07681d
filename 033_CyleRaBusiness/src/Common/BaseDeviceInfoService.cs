using System;
using System.Threading.Tasks;
using Akavache;
using System.Reactive.Linq;
using Xamarin.Essentials;

namespace CyleRa.Business.Common
{
    public abstract class BaseDeviceInfoService : IDeviceInfoService
    {
        public const string GuidCacheKey = "guid-BaseDeviceInfoService";

        protected string installationGuid;

        protected IBlobCache Cache => BlobCache.LocalMachine;

        #region IDeviceInfoService implementation
        public abstract string GetDeviceModelDescription();
        public abstract string ReadInstantCachedKey(string key);
        public abstract void SaveKeyInInstantCache(string key, string value);

        /// <summary>
        /// The token provided by push registration
        /// This should be set when the push registration is refreshed.
        /// </summary>
        public string DeviceToken { get; set; }

        /// <summary>
        /// The contact key provided by the Salesforce Mobile push SDK
        /// This should be set when the push registration is refreshed.
        /// </summary>
        public string SFMCContactKey { get; set; }

        /// <summary>
        /// The Marketing Cloud registration attributes, set once the SDK is ready.
        /// </summary>
        public string SFMCAttributes { get; set; }

        /// <summary>
        /// The last push message received by the app.  
        /// This should be assigned in the platform specific receipt callback methods for extra push data.
        /// </summary>
        public string LastPushMessage { get; set; }

        public virtual async Task<string> GetDeviceInstallationIdAsync()
        {
            // Once loaded, the ID is served from the field without touching the cache.
            if (installationGuid == null)
            {
                // GetOrCreateObject returns the stored value when the key exists and otherwise
                // saves a new GUID, so the ID stays the same across launches while the local cache
                // keeps it.
                installationGuid = await Cache.GetOrCreateObject(GuidCacheKey, () => Guid.NewGuid().ToString());
            }

            return installationGuid;
        }
        #endregion
    }
}
