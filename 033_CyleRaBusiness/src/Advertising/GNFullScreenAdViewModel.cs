/*
 * Full-screen launch-ad view model that supplies the storage, configuration and reporting hooks
 * its base class calls. Ad events are kept as concrete AdEvent objects in Akavache's LocalMachine
 * cache under keys the caller passes in. The time an ad was last shown is kept in the secure cache
 * under one fixed key. Each call to GetAdManager builds a fresh AdManager whose configuration
 * comes from the remote config's AppLaunchAd section, with the app version added on top.
 * ShouldAllowToRunAdAsync adds one veto to the base decision: no ad once a startup deep link has
 * arrived.
 */
using Cylera.Mobile.Services.Common.Advertising;
using Cylera.Mobile.Services.Common.Advertising.ViewModels;
using Cylera.Mobile.Services.Common.Providers;
using SolreZo.AppConfig;
using CyleRa.Business.RemoteConfigs;
using CyleRa.Business.Services.AboutPage;
using CyleRa.Business.Services.DeepLinks.Util;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using Akavache;
using System.Collections.Generic;
using System.Reactive.Linq;

namespace CyleRa.Business.Advertising
{
    public class GNFullScreenAdViewModel<T> : FullScreenAdViewModel<T>
    {
        /// <summary>
        /// Fixed key shared by SaveAdPresentationDateTime, which writes the time, and
        /// GetLastTimeAdLoadedAsync, which reads it back, so both must keep using this same key.
        /// </summary>
        internal const string PresentationDataCacheKey = "GNFullScreenAdViewModel.DateLoaded";

        /// <summary>
        /// Resolved through Locator on each access rather than held in a field; the same holds for
        /// RemoteConfigService below.
        /// </summary>
        protected ISecureCacheProvider CacheProvider => Locator.Get<ISecureCacheProvider>();

        protected IRemoteConfigService RemoteConfigService => Locator.Get<IRemoteConfigService>();

        public GNFullScreenAdViewModel(IFullScreenAdViewManager<T> viewManager) : base(viewManager)
        {
        }

        protected override Task<IAdEvent> DeserializeAdEventAsync(string value)
        {
            // Deserializes synchronously into the concrete AdEvent type and wraps the result in an
            // already-completed task.
            return Task.FromResult(JsonConvert.DeserializeObject<AdEvent>(value) as IAdEvent);
        }

        protected override Task<DateTimeOffset> GetLastTimeAdLoadedAsync()
        {
            return CacheProvider.GetObjectAsync<DateTimeOffset>(PresentationDataCacheKey);
        }

        protected override Task<IAdManager> LoadAdManagerAsync()
        {
            // The manager is built synchronously and handed back as a completed task.
            return Task.FromResult(GetAdManager());
        }

        protected override void LogError(Exception ex)
        {
            base.LogError(ex);
        }

        protected override void ReportAdDismissal(TimeSpan adDuration, bool skipped, bool adLoadedSuccessfully, IAdEvent adEvent)
        {
            // Forwards the dismissal details unchanged to the startup-ad analytics event.
            AppAnalytics.LogStartUpAdEvent(adDuration, skipped, adLoadedSuccessfully, adEvent);
        }

        protected override void SaveAdPresentationDateTime(DateTimeOffset utcNow)
        {
            CacheProvider.InsertObjectAsync(PresentationDataCacheKey, utcNow);
        }

        protected override void WarmUpJsonDeserializer(string dummyData)
        {
            // The result is discarded; only running the AdEvent deserialization path matters here.
            JsonConvert.DeserializeObject<AdEvent>(dummyData);
        }

        protected override bool IsValidImageUrl(string imageUrl)
        {
            return Uri.TryCreate(imageUrl, UriKind.Absolute, out Uri result)
                   && (result.Scheme == Uri.UriSchemeHttp || result.Scheme == Uri.UriSchemeHttps);
        }

        protected override async Task SaveAdEventAsync(string key, IAdEvent adEvent, TimeSpan timeInCache)
        {
            try
            {
                // A null event removes any stored entry for the key. An IAdEvent that is not an
                // AdEvent is neither stored nor removed.
                if (adEvent == null)
                {
                    await BlobCache.LocalMachine.InvalidateObject<AdEvent>(key);
                }
                else if (adEvent is AdEvent ev)
                {
                    await BlobCache.LocalMachine.InsertObject(key, ev, timeInCache);
                }
            }
            catch (Exception ex)
            {
                // Cache failures are logged and swallowed, so callers never get an exception from
                // saving.
                LogError(ex);
            }
        }

        protected override async Task<IAdEvent> GetLastAdEventIfExistAsync(string key)
        {
            // A missing key is a normal outcome and returns null without logging. Any other
            // failure is logged and also returns null.
            try
            {
                return await BlobCache.LocalMachine.GetObject<AdEvent>(key);
            }
            catch (KeyNotFoundException)
            {
            }
            catch (Exception ex)
            {
                LogError(ex);
            }

            return null;
        }

        protected virtual IAdManager GetAdManager()
        {
            var configuration = CreateAdManagerConfiguration();
            // Set after the configuration is built, so this value wins over any CurrentAppVersion
            // set by an override of CreateAdManagerConfiguration.
            configuration.CurrentAppVersion = AboutPageResource.AppVersion;

            return new AdManager
            {
                Configuration = configuration
            };
        }

        protected override async Task<bool> ShouldAllowToRunAdAsync(IAdManager adManager)
        {
            // The flag is read before the base check is awaited. Example: the base allows the ad
            // but a startup deep link was received, so the result is false; with no deep link the
            // base result is returned as is.
            bool hasStartupDeeplink = DeepLinkUtil.StartupDeeplinkReceived;
            bool shouldRunAd = await base.ShouldAllowToRunAdAsync(adManager);
            return shouldRunAd && !hasStartupDeeplink;
        }

        protected virtual AdManagerConfiguration CreateAdManagerConfiguration()
        {
            var adConfig = RemoteConfigService?.Config.AppLaunchAd;

            // Maps the AppLaunchAd remote settings one-to-one onto the configuration, calling
            // GetValue once for each. Some names differ: AllowVariablesOverride becomes
            // AllowAdVariablesOverride, and the colors gain a Hex suffix. The hour interval is
            // narrowed to int by an explicit cast.
            return new AdManagerConfiguration
            {
                EnableAdPage = adConfig.EnableAdPage.GetValue(),
                EnableAdInterval = adConfig.EnableAdInterval.GetValue(),
                AllowAdVariablesOverride = adConfig.AllowVariablesOverride.GetValue(),
                MinAppSupportedVersion = adConfig.MinSupportedVersion.GetValue(),
                AdUnitId = adConfig.AdUnitId.GetValue(),
                DefaultButtonText = adConfig.DefaultButtonText.GetValue(),
                DefaultButtonPrimaryColorHex = adConfig.DefaultButtonPrimaryColor.GetValue(),
                DefaultButtonLabelColorHex = adConfig.DefaultButtonLabelColor.GetValue(),
                DefaultProgressBarColorHex = adConfig.DefaultProgressBarColor.GetValue(),
                AdDurationInSeconds = adConfig.AdDurationInSeconds.GetValue(),
                AdIntervalInHours = (int) adConfig.AdIntervalInHours.GetValue()
            };
        }
    }
}
