// Stand-in for Firebase Remote Config (Xamarin.Firebase.Config): the activated values, kept for the
// run. There is no Firebase project to fetch from, so a fetch activates nothing and a key without
// a value reads as the empty string, as on the device before the first fetch.
using System.Threading.Tasks;

namespace Firebase.RemoteConfig
{
    public class FirebaseRemoteConfig : Java.Lang.Object
    {
        public static FirebaseRemoteConfig Instance { get; } = new FirebaseRemoteConfig ();

        public FirebaseRemoteConfigSettings Settings { get; private set; }

        public Task SetConfigSettingsAsync (FirebaseRemoteConfigSettings settings)
        {
            Settings = settings;
            return Task.CompletedTask;
        }

        /// <summary>Fetches and activates the project's values; true when new values were activated.</summary>
        public Task<bool> FetchAndActivate () => Task.FromResult (false);

        /// <summary>The activated value under the key; none has been activated, so the empty string.</summary>
        public string GetString (string key) => string.Empty;
    }

    public class FirebaseRemoteConfigSettings : Java.Lang.Object
    {
        public long MinimumFetchIntervalInSeconds { get; private set; }

        public class Builder : Java.Lang.Object
        {
            long minimumFetchInterval = 43200;

            public Builder SetMinimumFetchIntervalInSeconds (long seconds)
            {
                minimumFetchInterval = seconds;
                return this;
            }

            public FirebaseRemoteConfigSettings Build () => new FirebaseRemoteConfigSettings { MinimumFetchIntervalInSeconds = minimumFetchInterval };
        }
    }
}
