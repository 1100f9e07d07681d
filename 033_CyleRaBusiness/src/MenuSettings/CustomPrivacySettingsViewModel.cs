/*
 * Adds a privacy-settings screen analytics report to the inherited privacy settings view model.
 */
using CyleRa.Social.ViewModels.PrivacySettings;

namespace CyleRa.Business.MenuSettings
{
    public class CustomPrivacySettingsViewModel : PrivacySettingsViewModel
    {
        public CustomPrivacySettingsViewModel(IPrivacySettingsViewManager privacySettingsViewManager, 
            IPrivacySettingServiceProvider privacySettingsServiceProvider)
            : base(privacySettingsViewManager, privacySettingsServiceProvider)
        {
        }

        /// <summary>
        /// The report is sent after the base view has loaded.
        /// </summary>
        public override void LoadView()
        {
            base.LoadView();
            AppAnalytics.ReportPrivacySettingsScreen();
        }
    }
}
