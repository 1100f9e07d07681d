/*
 * Decides whether the developer-mode feature is shown by combining the loaded app configuration
 * with, in release mode, the signed-in user's email. The active check waits for configuration
 * before reading it. Only in release mode does it chain the inherited authentication check and the
 * email lookup, which tries the account profile before the social profile. Errors in either step
 * are logged, and they end in false or in whatever email was found so far.
 */
#region Using

using CyleRa.Business.Helpers;
using CyleRa.Business.Services.AppConfig;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Social.Model;
using CyleRa.Social.Services;
using System;
using System.Linq;
using System.Threading.Tasks;

#endregion

namespace CyleRa.Business.Features
{
    /// <summary>
    /// GnFeatureItemDeveloperMode
    /// </summary>
    public class GnFeatureItemDeveloperMode : GnFeatureItemAuthRequired
    {
        /// <summary>
        /// Developer mode config
        /// </summary>
        public SolreZo.AppConfig.DeveloperModeConfig Config => AppConfigService.Configs?.DeveloperMode;

        /// <summary>
        /// Authentication Service
        /// </summary>
        public IAuthenticationService AuthService => Locator.Get<IAuthenticationService>();

        /// <summary>
        /// Social Profile Service
        /// </summary>
        protected ISocialProfileService SocialProfileProvider => Locator.Get<ISocialProfileService>();

        /// <summary>
        /// initialize GnFeatureItemDeveloperMode
        /// </summary>
        public GnFeatureItemDeveloperMode(int index, GnFeatureType type, GnFeatureZone zone, string title)
            : base(index, type, zone, title)
        {

        }

        /// <summary>
        /// Check if the Developer Mode Feature is visible by Config and current user validation
        /// </summary>
        public override async Task<bool> IsActiveAsync()
        {
            try
            {
                // Waits so that Config reflects the loaded configuration rather than a pending
                // one.
                await AppConfigService.Shared.WaitForConfigLoad();

                // A missing config or developer-mode section counts as disabled.
                var isDeveloperModeActive = Config?.IsEnabled == true;

                // Outside release mode the enabled flag alone decides; release mode adds sign-in
                // and an email allow-list.
                if (isDeveloperModeActive && Config.IsRelease)
                {
                    // OK when the app is released and valid emails for release are found
                    isDeveloperModeActive = await base.IsActiveAsync();
                    if (isDeveloperModeActive)
                    {
                        var userEmail = await GetCurrentUserEmailAsync();
                        userEmail = userEmail?.ToLower();
                        isDeveloperModeActive = !string.IsNullOrWhiteSpace(userEmail) &&
                            Config.AllowUserEmails?.Any(x => x?.ToLower() == userEmail) == true;
                    }
                }

                return isDeveloperModeActive;
            }
            catch (Exception exception)
            {
                // Any failure during config or user lookup is logged, and the feature is treated
                // as inactive.
                Service.ExceptionService.LogException(exception, nameof(GnFeatureItemDeveloperMode));
            }
            return false;
        }

        /// <summary>
        /// Get the current user email
        /// </summary>
        public virtual async Task<string> GetCurrentUserEmailAsync()
        {
            string email = null;
            try
            {
                var authService = Locator.Get<IAuthenticationService>();
                var social = Locator.Get<ISocialProfileService>();
                var profile = await authService.GetUserProfileAsync();
                email = profile.EmailAddress;
                // Falls back to the social profile only when the account profile has no usable
                // email.
                if (string.IsNullOrWhiteSpace(email))
                {
                    var socialProfile = await social.GetSocialProfile();
                    email = socialProfile.Email;
                }
            }
            catch (Exception exception)
            {
                // On failure the email stays null, or it keeps the profile value if only the
                // social lookup failed.
                Service.ExceptionService.LogException(exception, nameof(GnFeatureItemDeveloperMode));
            }
            return email;
        }
    }
}
