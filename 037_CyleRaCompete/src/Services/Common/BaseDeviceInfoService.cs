/*
 * Supplies a per-installation ID. The first call reads it from Akavache's LocalMachine cache, or
 * creates a new GUID there, and later calls return the value held in memory.
 */
using System;
using System.Threading.Tasks;
using System.Reactive.Linq;
using Akavache;

namespace CyleRa.Compete.Services.Common
{
    public abstract class BaseDeviceInfoService : IDeviceInfoService
    {
        public const string GuidCacheKey = "guid-BaseDeviceInfoService";
        protected string installationGuid; // memory-only cache

        protected IBlobCache Cache => BlobCache.LocalMachine;

        public virtual async Task<string> GetDeviceInstallationIdAsync()
        {
            if (installationGuid == null)
            {
                // GetOrCreateObject saves a newly created GUID under GuidCacheKey, so the same ID
                // is returned after restarts for as long as the cache keeps it.
                installationGuid = await Cache.GetOrCreateObject(GuidCacheKey, () => Guid.NewGuid().ToString());
            }
            return installationGuid;
        }

        public abstract string GetDeviceModelDescription();

        public string SFMCContactKey { get; set; }
    }
}
