/*
 * Gates the VIP feature by region: only a signed-in user whose profile email has an active
 * subscription is restricted, and then only to the countries listed in the configured VIP
 * availability. Every other path reports active, including a signed-out user, a missing profile or
 * a user without a subscription.
 */
using CyleRa.Business.Helpers;
using CyleRa.Business.Services.AppConfig;
using Cylera.Mobile.Services.Authentication.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CyleRa.Business.Features
{
    public class GnFeatureItemGnVip : GnFeatureItemAuthRequired
    {
        public GnFeatureItemGnVip(int index, GnFeatureType type, GnFeatureZone zone, string title = "") :
            base(index, type, zone, title)
        {

        }

        public override async Task<bool> IsActiveAsync()
        {
            var isAuthenticated = await base.IsActiveAsync();
            if (isAuthenticated)
            {
                var profile = await AuthenticationService.GetUserProfileAsync();
                if (profile != null)
                {
                    var emailAddress = profile.EmailAddress;
                    var isVip = await IsVip(emailAddress);
                    if (isVip)
                    {
                        // A VIP outside the configured countries sees the feature as inactive.
                        return IsSupportedVipCountry(profile);
                    }
                }
            }
            return true;
        }

        protected virtual bool IsSupportedVipCountry(UserProfile profile)
        {
            try
            {
                // The country match ignores case through lower-casing; a missing address or
                // country throws, is logged below and yields false.
                var userCountry = profile.Address.Country.ToLower();
                // A null availability list is treated as empty, so no country matches.
                var countryAvailability = AppConfigService.Configs.Vip.CountryAvailability ?? new List<string>();
                foreach (var country in countryAvailability)
                {
                    if (country.ToLower() == userCountry)
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Service.ExceptionService.LogException(e, nameof(GnFeatureItemGnVip));
            }
            return false;
        }

        protected virtual async Task<bool> IsVip(string emailAddress)
        {
            // The subscription check is delegated to the helper, keyed by email.
            return await SubscriptionHelper.IsSubscriptionActiveForEmailAsync(emailAddress);
        }
    }
}
