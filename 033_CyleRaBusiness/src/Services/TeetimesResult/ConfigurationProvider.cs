/*
 * Gathers the settings the tee-time results screens read: sub-configurations and services resolved
 * from Locator on each access, values from the app configuration and localizer, fixed labels, and
 * an async eligibility check. Nothing is cached here, so every property read reflects the current
 * registrations and configuration.
 */
using CyleRa.Business.Helpers;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Model;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.TeetimesResult.Models;
using Cylera.Mobile.TeetimesResult.Providers;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CyleRa.Business.Services.TeetimesResult
{
    public class ConfigurationProvider : IConfigurationProvider
    {
        protected IStringLocalizerService LocalizerService
        {
            get => Locator.Get<IStringLocalizerService>();
        }

        /// <summary>
        /// Alternate teeTime configuration.
        /// </summary>
        public IAlternateTeeTimeConfiguration AlternateTeeTimeWorkflow
        {
            get => Locator.Get<IAlternateTeeTimeConfiguration>();
        }

        public IFilterSponsorConfiguration FilterSponsor
        {
            get => Locator.Get<IFilterSponsorConfiguration>();
        }

        public IHotDealSponsorConfiguration HotDealSponsor
        {
            get => Locator.Get<IHotDealSponsorConfiguration>();
        }

        public ITeetimeSummaryConfiguration TeetimeSummary
        {
            get => Locator.Get<ITeetimeSummaryConfiguration>();
        }

        public IPrivateCourseConfiguration PrivateCourse
        {
            get => Locator.Get<IPrivateCourseConfiguration>();
        }

        protected string DefaultCurrencySymbol
        {
            // Looked up by key on every read, so the symbol follows the current localization.
            get => LocalizerService["defaultCurrencySymbol"];
        }

        /// <summary>
        /// Reads without null checks, so it throws if the search configuration is not loaded.
        /// </summary>
        public int EndOffNightHour => AppConfigService.Configs.Search.NextDayResultsHour24;

        public string CurrencySymbol => DefaultCurrencySymbol;

        public string SaveExtraDefaultText => "Save Extra";

        public string GPDealText => "LanreDor Deal";

        public string GPSavingsText => "LanreDor Savings";

        /// <summary>
        /// LanreDor-only deals are for a signed-in golfer with an active subscription.
        /// </summary>
        public async Task<bool> GPDealEligible()
        {
            var authService = Locator.Get<IAuthenticationService>();
            // Signed-out users get false without a profile request.
            if (!await authService.IsAuthenticated())
            {
                return false;
            }
            var profile = await authService.GetUserProfileAsync();
            // A missing profile yields false; otherwise the result depends on the subscription
            // lookup for the profile's email address.
            return profile != null && await SubscriptionHelper.IsSubscriptionActiveForEmailAsync(profile.EmailAddress);
        }

        public bool CourseDetailsAdsEnabled
        {
            // Comparing with true turns a missing Quicklinks configuration into false.
            get => AppConfigService.Configs?.QuicklinksConfig?.CourseDetailsAdsEnabled == true;
        }

        public List<int> HidePrivateBadgeFromChannelIdsList
        {
            // Returns null, not an empty list, when the private course configuration or its list
            // is absent.
            get => AppConfigService.Configs?.PrivateCourseConfig?.HidePrivateBadgeFromChannelIdsList;
        }
    }
}
