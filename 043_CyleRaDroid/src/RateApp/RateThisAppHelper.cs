using System;
using System.Threading.Tasks;
using CyleRa.Business.Services.AppConfig;
using Plugin.Settings;

namespace CyleRa.Droid.RateApp
{
    /// <summary>
    /// Decides when the rate-this-app prompt is shown: while the config enables it, the user has not
    /// chosen to rate, and DelayHours have passed since the app first asked (or since the prompt was
    /// last shown).
    /// </summary>
    public static class RateThisAppHelper
    {
        const string RatedKey = "RateThisApp.Rated";
        const string SinceKey = "RateThisApp.Since";

        public static void SaveRateThisAppInfo(bool rated)
        {
            CrossSettings.Current.AddOrUpdateValue(RatedKey, rated);
        }

        /// <summary>
        /// Runs showPopUpAction when the prompt is due, otherwise customAction.
        /// </summary>
        public static Task ShowRateThisAppAsync(Action showPopUpAction, Action customAction)
        {
            var config = AppConfigService.Configs?.RateApp;
            var now = DateTime.UtcNow;
            var since = CrossSettings.Current.GetValueOrDefault(SinceKey, DateTime.MinValue);
            if (since == DateTime.MinValue)
            {
                since = now;
                CrossSettings.Current.AddOrUpdateValue(SinceKey, since);
            }

            var rated = CrossSettings.Current.GetValueOrDefault(RatedKey, false);
            if (config != null && config.IsEnabled && !rated && now - since >= TimeSpan.FromHours(config.DelayHours))
            {
                CrossSettings.Current.AddOrUpdateValue(SinceKey, now);
                showPopUpAction?.Invoke();
            }
            else
            {
                customAction?.Invoke();
            }
            return Task.CompletedTask;
        }
    }
}
