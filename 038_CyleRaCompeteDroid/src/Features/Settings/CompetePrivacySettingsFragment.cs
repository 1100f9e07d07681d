using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Features.Social.ViewModels;
using CyleRa.Mobile.Social.Droid.PrivacySettings;
using CyleRa.Social.ViewModels.PrivacySettings;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Social.Model;

namespace CyleRa.Compete.Droid.Features.Settings
{
    /// <summary>
    /// Compete's privacy settings: the settings in Compete's order (CompetePrivacySettingsViewModel)
    /// over the social services the app registers.
    /// </summary>
    public class CompetePrivacySettingsFragment : BasePrivacySettingsViewFragment, IPrivacySettingServiceProvider
    {
        public override BasePrivacySettingsViewFragment PrivacySettingsFragmentView => new CompetePrivacySettingsFragment();

        public override IPrivacySettingServiceProvider ServiceProvider => this;

        public ISocialPrivacySettingsApiProvider SocialPrivacySettingsApiProvider => Locator.Get<ISocialPrivacySettingsApiProvider>();

        public IAuthenticationService AuthenticationService => Locator.Get<IAuthenticationService>();

        public ISocialUserProfileApiProvider SocialProfileProvider => Locator.Get<ISocialUserProfileApiProvider>();

        protected override PrivacySettingsViewModel CreateViewModel() => new CompetePrivacySettingsViewModel(this, ServiceProvider);
    }
}
