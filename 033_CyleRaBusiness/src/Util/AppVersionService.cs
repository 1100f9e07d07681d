/*
 * Holds the running app's name, platform and version and exposes them as client metadata. It also
 * keeps a last-known version string under one key in Akavache's LocalMachine cache.
 * GetCachedAppVersionAsync reads that value; when none exists, it stores null and returns null.
 * ClearAppVersionCacheAsync replaces the value.
 */
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using CyleRa.Checkout.Service;
using CyleRa.Model;

namespace CyleRa.Business.Util
{
    public class AppVersionService : IAppVersionService, IClientMetadataProvider
    {
        private const string AppCurrentVersionNameCacheKey = "AppCurrentVersionNameCacheKey";

        protected IBlobCache Cache => BlobCache.LocalMachine;

        public string AppName => CyleRaAppVersionConstant.AppName;
        /// <summary>
        /// The platform is a fixed value, whatever the device.
        /// </summary>
        public string Platform => "Droid";
        public string Version { get; protected set; }
        public string AppNameAndVersion => $"{AppName} {Version}";

        /// <summary>
        /// A null version becomes an empty string, so AppNameAndVersion then ends with a trailing
        /// space after the name.
        /// </summary>
        public AppVersionService(string appVersion = null)
        {
            Version = appVersion ?? string.Empty;
        }

        #region IClientMetadataProvider members

        public string AppPlatform => Platform;
        public string AppVersion => Version;

        #endregion

        public async Task<string> GetCachedAppVersionAsync()
        {
            string result = await Cache.GetOrCreateObject<string>(AppCurrentVersionNameCacheKey, () => null);

            return result;
        }

        public virtual async Task ClearAppVersionCacheAsync(string currentVersion)
        {
            await Cache.InvalidateObject<string>(AppCurrentVersionNameCacheKey);
            // Stores the passed version (or this instance's Version when none is passed), so the next GetCachedAppVersionAsync returns it.
            await Cache.InsertObject(AppCurrentVersionNameCacheKey, currentVersion ?? Version);
        }
    }
}
