/*
 * Supplies account-creation settings: terms-and-privacy HTML from a resource constant, email
 * opt-in label and pop-up text read from the current app config on each access, and an opt-in flag
 * fixed at false.
 */
using Cylera.Mobile.Services.Authentication.Providers;
using CyleRa.Model;
using SolreZo.AppConfig;
using CyleRa.Business.Services.AppConfig;

namespace CyleRa.Business
{
    public class AccountCreationConfigurationProvider : IAccountCreationConfigurationProvider
    {
        protected CyleRaConfig Config => AppConfigService.Configs;
        public string TermsAndPrivacyHtml => CyleRaAccountResourcesConstant.TermsAndPrivacyHtml;
        /// <summary>
        /// Null when Configs or its UniversalOptIn section is null, because of the null-conditional
        /// chain.
        /// </summary>
        public string EmailOptInLabelHtml => Config?.UniversalOptIn?.EmailOptInLabelHtml;
        public string EmailOptInPopUpText => Config?.UniversalOptIn?.EmailOptInPopUpText;
        public bool EmailOptInEnabled => false;

        public AccountCreationConfigurationProvider()
        {
        }
    }
}
