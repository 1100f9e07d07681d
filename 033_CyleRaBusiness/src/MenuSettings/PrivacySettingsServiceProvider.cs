using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Social.Model;
using CyleRa.Social.ViewModels.PrivacySettings;

namespace CyleRa.Business.MenuSettings
{
    /// <summary>
    /// The services of the privacy settings screen, from the Locator.
    /// </summary>
    public class PrivacySettingsServiceProvider : IPrivacySettingServiceProvider
    {
        public ISocialPrivacySettingsApiProvider SocialPrivacySettingsApiProvider => Locator.Get<ISocialPrivacySettingsApiProvider>();
        public IAuthenticationService AuthenticationService => Locator.Get<IAuthenticationService>();
        public ISocialUserProfileApiProvider SocialProfileProvider => Locator.Get<ISocialUserProfileApiProvider>();
    }
}
