using System.Globalization;
using System.Threading.Tasks;
using CyleRa.Business.RemoteConfigs;
using Firebase.RemoteConfig;

namespace CyleRa.Droid.Setup
{
    /// <summary>
    /// The Firebase Remote Config values the shared remote config fields read; a key with no
    /// activated value reads as false or 0.
    /// </summary>
    public class DroidFirebaseRemoteConfigService : FirebaseRemoteConfigService
    {
        protected FirebaseRemoteConfig RemoteConfig => FirebaseRemoteConfig.Instance;

        public override async Task<bool> FetchAndActivateAsync(long minimumFetchIntervalInSeconds = 60)
        {
            await RemoteConfig.SetConfigSettingsAsync(new FirebaseRemoteConfigSettings.Builder()
                .SetMinimumFetchIntervalInSeconds(minimumFetchIntervalInSeconds)
                .Build());
            return await RemoteConfig.FetchAndActivate();
        }

        /// <summary>
        /// Null for a key with no activated value, so a text field keeps its default.
        /// </summary>
        public override string GetString(string key)
        {
            var value = RemoteConfig.GetString(key);
            return string.IsNullOrEmpty(value) ? null : value;
        }

        public override bool GetBool(string key) => bool.TryParse(GetString(key), out var value) && value;

        public override double GetDouble(string key) => double.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : 0d;

        public override long GetLong(string key) => long.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : 0L;
    }
}
