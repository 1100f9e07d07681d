/*
 * Builds the app's remote configuration by starting from the built-in static config and laying
 * each remotely fetched config over it, section by section. All URLs in RemoteConfigUrls are
 * fetched in parallel and tagged with their list position as priority. Failed fetches drop out,
 * and the rest are applied in priority order, so later URLs win. Each load swaps in a fresh
 * completion source under a lock, and WaitForConfigLoad hands that source's task to callers so
 * they can wait for the latest load to finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Business.Service;
using CyleRa.Mobile.RemoteConfig;
using SolreZo.AppConfig;

namespace CyleRa.Business.Services.AppConfig
{
    public class AppConfigService : RemoteConfigService<CyleRaConfig>
    {
        #region Public Properties

        /// <summary>
        /// Resolved through Locator on every access, so the service must be registered before this
        /// or Configs is read.
        /// </summary>
        public static AppConfigService Shared => Locator.Get<AppConfigService>();

        public IList<string> RemoteConfigUrls { get; set; }

        /// <summary>
        /// Null when the service is not registered or no config has been loaded yet, so callers
        /// must handle null.
        /// </summary>
        public static CyleRaConfig Configs => Shared?.Config?.Configs;

        public bool IsLogDebug { get; set; }

        #endregion

        #region Protected Propeties

        /// <summary>
        /// Replaced on every load; only the current instance is reachable through
        /// WaitForConfigLoad.
        /// </summary>
        protected TaskCompletionSource<object> _loadTaskCompletionSource;

        protected object _loadTaskLock = new object();

        #endregion

        #region Constructors

        public AppConfigService(IRemoteConfigManager<CyleRaConfig> remoteConfigManager) : base(remoteConfigManager) { }


        #endregion

        #region Protected Methods

        protected override async Task LoadConfigAsync(bool force = false)
        {
            // Cancels the previous load's task, so anyone still awaiting an older load gets a
            // canceled task rather than waiting on a stale one.
            _loadTaskCompletionSource?.TrySetCanceled();
            var loadTaskCompletionSource = new TaskCompletionSource<object>();
            lock (_loadTaskLock)
            {
                _loadTaskCompletionSource = loadTaskCompletionSource;
            }

            await base.LoadConfigAsync(force).ConfigureAwait(false);

            // Runs after the base load and before completion is signaled, so waiters resume only
            // once these values are set too.
            SolreZoConfigUtil.SetConfigValues();

            // Completes the local source, not the field, so a newer load that replaced the field
            // is not completed by this older one.
            loadTaskCompletionSource.TrySetResult(null);
        }

        protected override async Task<CyleRaConfig> GetReduceRemoteConfigAsync()
        {
            var reducedConfigs = CyleRaConfig.MakeStaticConfigs();
            // With no URLs, the static config is returned unchanged.
            if (RemoteConfigUrls?.Count > 0)
            {
                int priority = 0;
                // ToList forces the Select right away, so priorities follow list order: for URLs
                // [a, b, c], a gets 1, b gets 2 and c gets 3.
                var fetchConfigTasks = RemoteConfigUrls
                    .Select(url => GetOrFetchCyleRaConfigAsync(url, ++priority))
                    .ToList();
                // Null results from failed fetches are dropped, and the rest are sorted ascending
                // so higher priorities are applied last and override lower ones.
                var fetchConfigList = (await Task.WhenAll(fetchConfigTasks)).Where(t => t != null)?.OrderBy(t => t.Priority)?.ToList() ?? new List<CyleRaConfig>();
                foreach (var remoteConfigs in fetchConfigList)
                {
                    ReduceConfigs(reducedConfigs, remoteConfigs);
                }
            }
            return reducedConfigs;
        }

        protected virtual async Task<CyleRaConfig> GetOrFetchCyleRaConfigAsync(string url, int priority)
        {
            try
            {
                var config = await FetchConfigAsync(url, IsLogDebug).ConfigureAwait(false);
                if (config != null)
                {
                    // Tags the config with its URL position so the reduce step can order results
                    // even though the fetches finish in any order.
                    config.Priority = priority;
                }
                return config;
            }
            catch (Exception e)
            {
                // Errors are logged and turned into null, so one bad URL does not fail the whole
                // reduce.
                ExceptionService.LogException(e, nameof(AppConfigService), nameof(GetOrFetchCyleRaConfigAsync));
            }
            return null;
        }

        /// <summary>
        /// Replaces whole sections, never merging fields inside a section: a non-null section in
        /// remote overwrites the one in configs, and a null section keeps the earlier value. For
        /// example, if static config has Search S0, URL 1 sends Search S1 and URL 2 sends no
        /// Search, the result keeps S1. If an exception is thrown, it is logged and every section
        /// after the failing one keeps its earlier value.
        /// </summary>
        protected virtual void ReduceConfigs(CyleRaConfig configs, CyleRaConfig remote)
        {
            try
            {
                if (remote.Metadata != null) configs.Metadata = remote.Metadata;
                if (remote.AccountCredit != null) configs.AccountCredit = remote.AccountCredit;
                if (remote.AlternateTeeTimes != null) configs.AlternateTeeTimes = remote.AlternateTeeTimes;
                if (remote.AppInfo != null) configs.AppInfo = remote.AppInfo;
                if (remote.CheckoutExtraItem != null) configs.CheckoutExtraItem = remote.CheckoutExtraItem;
                if (remote.Feedback != null) configs.Feedback = remote.Feedback;
                if (remote.GolferProfile != null) configs.GolferProfile = remote.GolferProfile;
                if (remote.Masterpass != null) configs.Masterpass = remote.Masterpass;
                if (remote.Misc != null) configs.Misc = remote.Misc;
                if (remote.GolfClubTradeIn != null) configs.GolfClubTradeIn = remote.GolfClubTradeIn;
                if (remote.AdOverlay != null) configs.AdOverlay = remote.AdOverlay;
                if (remote.QuicklinksConfig != null) configs.QuicklinksConfig = remote.QuicklinksConfig;
                if (remote.Rewards != null) configs.Rewards = remote.Rewards;
                if (remote.Samsung != null) configs.Samsung = remote.Samsung;
                if (remote.ScoringSummary != null) configs.ScoringSummary = remote.ScoringSummary;
                if (remote.Search != null) configs.Search = remote.Search;
                if (remote.Settings != null) configs.Settings = remote.Settings;
                if (remote.Sharing != null) configs.Sharing = remote.Sharing;
                if (remote.Vip != null) configs.Vip = remote.Vip;
                if (remote.VipIds != null) configs.VipIds = remote.VipIds;
                if (remote.VipSideCart != null) configs.VipSideCart = remote.VipSideCart;
                if (remote.VipUrls != null) configs.VipUrls = remote.VipUrls;
                if (remote.RateApp != null) configs.RateApp = remote.RateApp;
                if (remote.Checkout != null) configs.Checkout = remote.Checkout;
                if (remote.Reviews != null) configs.Reviews = remote.Reviews;
                if (remote.SmartPlay != null) configs.SmartPlay = remote.SmartPlay;
                if (remote.GeoFence != null) configs.GeoFence = remote.GeoFence;
                if (remote.Jalvolio != null) configs.Jalvolio = remote.Jalvolio;
                if (remote.UniversalOptIn != null) configs.UniversalOptIn = remote.UniversalOptIn;
                if (remote.CoursePlaySponsorConfig != null) configs.CoursePlaySponsorConfig = remote.CoursePlaySponsorConfig;
                if (remote.DeveloperMode != null) configs.DeveloperMode = remote.DeveloperMode;
                if (remote.FiltersSponsorConfig != null) configs.FiltersSponsorConfig = remote.FiltersSponsorConfig;
                if (remote.HotDealSponsorConfig != null) configs.HotDealSponsorConfig = remote.HotDealSponsorConfig;
                if (remote.AlternateTeetimeConfig != null) configs.AlternateTeetimeConfig = remote.AlternateTeetimeConfig;
                if (remote.TeetimeSummaryConfig != null) configs.TeetimeSummaryConfig = remote.TeetimeSummaryConfig;
                if (remote.PrivateCourseConfig != null) configs.PrivateCourseConfig = remote.PrivateCourseConfig;
                if (remote.MenuAdConfig != null) configs.MenuAdConfig = remote.MenuAdConfig;
                if (remote.CustomAnalyticsConfig != null) configs.CustomAnalyticsConfig = remote.CustomAnalyticsConfig;
            }
            catch (Exception e)
            {
                ExceptionService.LogException(e, nameof(AppConfigService), nameof(ReduceConfigs));
            }
        }

        protected override void OnException(Exception ex)
        {
            ExceptionService.LogException(ex, nameof(AppConfigService), nameof(OnException));
        }

        /// <summary>
        /// Returns an already completed task if no load has started yet. The task can end canceled
        /// if another load begins before this one completes.
        /// </summary>
        public Task WaitForConfigLoad()
        {
            Task loadTask;
            lock (_loadTaskLock)
            {
                loadTask = _loadTaskCompletionSource?.Task ?? Task.CompletedTask;
            }
            return loadTask;
        }


        #endregion
    }
}
