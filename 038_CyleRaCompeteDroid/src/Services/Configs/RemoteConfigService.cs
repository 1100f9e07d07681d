/*
 * Android implementation of the remote configuration service, built on Firebase Remote Config.
 * InitializeRemoteConfigAsync sets a minimum fetch interval and then fetches and activates values.
 * A failed fetch is reported, not thrown. It then copies the API credentials into
 * CyleRaApiConstant. Every typed getter goes through GetRemoteConfigValue, which awaits
 * WaitUntilInitializedAsync before it reads a key's string value and deserializes it from JSON. If
 * the credentials cannot be read while the device has no network, an alert is shown, and
 * dismissing it runs the whole initialization again.
 */
using System;
using System.Threading.Tasks;
using Android.Gms.Extensions;
using Firebase.RemoteConfig;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Alerts.Util;
using Microsoft.Maui.Networking;
using Newtonsoft.Json;
using CyleRa.Compete.CyleRaApi;
using CyleRa.Compete.Models;
using CyleRa.Compete.Services.AppSettings.Model;
using CyleRa.Compete.Services.RemoteConfig;
using CyleRa.Compete.Util;
using CyleRa.Social.ViewModels.Utils;

namespace CyleRa.Compete.Droid.Services.Configs
{
    public class RemoteConfigService : BaseRemoteConfigService, IRemoteConfigService
    {
        /// <summary>
        /// Assigned by InitializeRemoteConfigAsync and read by every getter, so initialization has
        /// to run before any value is requested.
        /// </summary>
        protected FirebaseRemoteConfig RemoteConfig { get; set; }
        /// <summary>
        /// Set to true only after the credentials were read and copied, so later initialization
        /// runs (such as the alert retry) skip copying them again.
        /// </summary>
        public bool APICredsInitialized { get; protected set; }

        protected override async Task InitializeRemoteConfigAsync()
        {
            RemoteConfig = FirebaseRemoteConfig.Instance;
            FirebaseRemoteConfigSettings configSettings = new FirebaseRemoteConfigSettings.Builder()
                .SetMinimumFetchIntervalInSeconds(36000)
                .Build();
            // The settings are applied before the fetch so that the interval already governs this
            // fetch.
            await RemoteConfig.SetConfigSettingsAsync(configSettings);
            try
            {
                // On failure the exception is reported along with the current network access, and
                // execution goes on to the credential step with whatever values are already
                // active.
                await RemoteConfig.FetchAndActivate();
            }
            catch (Exception ex)
            {
                ReportingUtil.ReportException(ex, $"Exception fetching Firebase Remote Configs, Network Access = {Connectivity.NetworkAccess}");
                // Do not throw
            }

            if (!APICredsInitialized)
            {
                InitializeAPICreds();
            }
        }

        protected void InitializeAPICreds()
        {
            // Reads the active value directly, without the WaitUntilInitializedAsync wait that
            // GetRemoteConfigValue does, because this runs as part of initialization itself.
            APICredentialsConfig apiCredentials = GetAPICredentialsForInit();
            // If credentials are null while the network is available, nothing happens and
            // APICredsInitialized stays false, so the next initialization tries again.
            if (apiCredentials != null)
            {
                CyleRaApiConstant.USERNAME = apiCredentials.Username;
                CyleRaApiConstant.PASSWORD = apiCredentials.Password;
                APICredsInitialized = true;
            }
            else if (Connectivity.NetworkAccess == NetworkAccess.None)
            {
                // The Try Again action has no handler of its own. The retry hangs on the dismiss
                // action, which starts InitializeRemoteConfigAsync on a pool thread and repeats
                // the fetch and the credential setup.
                Alert.Builder alertBuilder = new Alert.Builder();
                alertBuilder.SetTitle("Connection Unavailable")
                 .SetMessage("Please check your internet connection and try again.")
                 .AddAction("Try Again", AlertActionStyle.Default, null)
                 .AddOnDismissAction(() => { Task.Run(async () => await InitializeRemoteConfigAsync()); });
                // Presented through the UI thread because this method can run on the pool thread
                // started by the retry.
                ThreadingUtil.RunOnUiThread(() => { AlertUtil.PresentAlert(alertBuilder.Build()); });
            }
        }

        public async Task<AdConfig> GetAdConfigAsync(string name)
        {
            return await GetRemoteConfigValue<AdConfig>(name);
        }
        
        public virtual async Task<APICredentialsConfig> GetAPICredentialsAsync()
        {
            return await GetRemoteConfigValue<APICredentialsConfig>("APICredentials");
        }

        protected virtual APICredentialsConfig GetAPICredentialsForInit()
        {
            return JsonConvert.DeserializeObject<APICredentialsConfig>(RemoteConfig.GetString("APICredentials"));
        }

        public async Task<HostCompTileConfig> GetHostCompTileAsync()
        {
            return await GetRemoteConfigValue<HostCompTileConfig>("HostCompTileConfig");
        }

        public async Task<HostCompTileConfig> GetBottomCompeteTileAsync()
        {
            return await GetRemoteConfigValue<HostCompTileConfig>("BottomCompTileConfig");
        }

        public async Task<USGAHandicapTileConfig> GetUSGAHandicapTileAsync()
        {
            return await GetRemoteConfigValue<USGAHandicapTileConfig>("USGAHandicapTileConfig");
        }

        public async Task<LinkedHandicapConfig> GetLinkedHandicapConfigAsync()
        {
            return await GetRemoteConfigValue<LinkedHandicapConfig>("LinkedHandicapConfig");
        }

        public async Task<AppSettingData> GetAppSettingsAsync()
        {
            return await GetRemoteConfigValue<AppSettingData>("BaseAppSettings");
        }

        public async Task<bool> GetEnableCrossDeviceOTAsync()
        {
            try 
            {
                // The flag is parsed from JSON like every other value. Any exception from waiting,
                // reading or parsing is reported and the feature is treated as disabled.
                return await GetRemoteConfigValue<bool>("EnableCrossDeviceOT");
            }
            catch (Exception ex)
            {
                ReportingUtil.ReportException(ex, "Unable to get EnableCrossDeviceOTConfig");
                return false;
            }
        }

        protected virtual async Task<T> GetRemoteConfigValue<T>(string name)
        {
            // Each getter awaits this before reading, so values are not read before initialization
            // has run.
            await WaitUntilInitializedAsync();
            // The stored string must be JSON for T. Malformed content makes JsonConvert throw to
            // the caller.
            return JsonConvert.DeserializeObject<T>(RemoteConfig.GetString(name));
        }
    }
}
