/*
 * Supplies the force-upgrade library with a fixed version configuration, built from literals on
 * every call and returned as an already completed task, with no network or storage read.
 */
using System;
using System.Threading.Tasks;
using Cylera.Mobile.Force.Upgrade.Business.Models;
using Cylera.Mobile.Force.Upgrade.Business.Services;

namespace CyleRa.Compete.Droid.Services.ForceUpgrade
{
    /// <summary>
    /// Provides the app version configuration on Android.
    /// </summary>
    public class AppVersionServiceProvider : IAppVersionServiceProvider
    {
        public Task<AppVersion> GetAppVersionConfiguration()
        {
            // Every value is a literal, so changing the store links, versions, delay hours, flags
            // or messages means editing this initializer. DirectAppStoreUrl uses the market
            // scheme, which opens the Play Store app, while AppStoreUrl is the web page.
            AppVersion newAppVersion = new AppVersion()
            {
                AppStoreUrl = "https://play.google.com/store/apps/details?id=com.cylera.android.teetimes&hl=en",
                DirectAppStoreUrl = "market://details?id=com.cylera.android.teetimes",
                CurrentVersion = "3.0.0",
                MinRequiredVersion = "2.0.0",
                VersionUpgradeHoursDelay = 24,
                ForceUpgrade = false,
                IgnoreUpgrade = true,
                StartForceUpgrade = new DateTime(2020, 9, 2),
                UpgradeMessageTitle = "CYLERA Compete\n Update Available",
                UpgradeMessageSubTitle = "Compete Upgrades are now available",
                UpgradeMessage = "Please update your Compete app to continue using your favorite features on the golf course.",
                ForcedUpgradeMessageTitle = "CYLERA Compete Update Required",
                ForcedUpgradeMessageSubTitle = "Compete Updates are required",
                ForcedUpgradeMessage = "A Compete update is required to continue using your favorite features in competitions and out on the course. Please update your Compete app.",
                ForcedUpgradeAcceptButtonTitle = "Update Now",
                ForcedUpgradeCancelButtonTitle = "Cancel",
                PrivacyPolicyUrl = "http://www.media-company.example/privacy/mobile-apps/",
                TermsOfUseUrl = "http://apps.example/terms-of-service.html"
            };

            // Task.FromResult returns a completed task, so awaiting callers carry on
            // synchronously.
            return Task.FromResult(newAppVersion);
        }
    }
}
