/*
 * Declares device details: an asynchronously fetched installation id, push token, marketing
 * contact key and attributes, last push message, model description, and a string key-value instant
 * cache.
 */
using System;
using System.Threading.Tasks;

namespace CyleRa.Business.Common
{
    public interface IDeviceInfoService
    {
        Task<String> GetDeviceInstallationIdAsync();

        String DeviceToken { get; set; }

        String SFMCContactKey { get; set; }

        /// <summary>
        /// The Marketing Cloud registration attributes, as "key : value |" pairs.
        /// </summary>
        String SFMCAttributes { get; set; }

        String LastPushMessage { get; set; }

        string GetDeviceModelDescription();

        String ReadInstantCachedKey(string key);

        void SaveKeyInInstantCache(string key, string value);
    }
}
