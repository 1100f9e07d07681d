// Stand-in for Firebase Remote Config (Xamarin.Firebase.Config): FetchAndActivate fetches the app's
// values over HTTP from the Remote Config service (its fetch address, for the app's package) and
// activates them, kept for the run; a failed fetch fails the task and keeps the values activated
// before. A key without an activated value reads as the empty string, as on the device.
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;

namespace Firebase.RemoteConfig
{
    public class FirebaseRemoteConfig : Java.Lang.Object
    {
        const string FetchAddress = "https://firebaseremoteconfig.googleapis.com/v1/projects/{0}/namespaces/firebase:fetch";

        Dictionary<string, string> activated = new Dictionary<string, string> ();

        public static FirebaseRemoteConfig Instance { get; } = new FirebaseRemoteConfig ();

        /// <summary>The client that fetches the values; a host or test may hand in its own.</summary>
        public HttpClient HttpClient { get; set; } = new HttpClient ();

        public FirebaseRemoteConfigSettings Settings { get; private set; }

        public Task SetConfigSettingsAsync (FirebaseRemoteConfigSettings settings)
        {
            Settings = settings;
            return Task.CompletedTask;
        }

        /// <summary>Fetches and activates the app's values; true when the values activated changed.</summary>
        public async Task<bool> FetchAndActivate ()
        {
            var package = Android.App.Application.Context?.PackageName;
            var response = await HttpClient.PostAsJsonAsync (string.Format (FetchAddress, package), new { packageName = package });
            response.EnsureSuccessStatusCode ();
            var fetched = new Dictionary<string, string> ();
            using (var body = JsonDocument.Parse (await response.Content.ReadAsStringAsync ()))
                if (body.RootElement.TryGetProperty ("entries", out var entries))
                    foreach (var entry in entries.EnumerateObject ())
                        fetched [entry.Name] = entry.Value.GetString ();
            lock (this) {
                var changed = fetched.Count != activated.Count || Differs (fetched);
                activated = fetched;
                return changed;
            }
        }

        bool Differs (Dictionary<string, string> fetched)
        {
            foreach (var entry in fetched)
                if (!activated.TryGetValue (entry.Key, out var value) || value != entry.Value)
                    return true;
            return false;
        }

        /// <summary>The activated value under the key; the empty string when none is activated.</summary>
        public string GetString (string key)
        {
            lock (this)
                return activated.TryGetValue (key, out var value) ? value : string.Empty;
        }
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
