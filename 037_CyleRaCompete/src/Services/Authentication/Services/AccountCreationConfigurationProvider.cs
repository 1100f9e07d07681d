/*
 * Provides account-creation settings with the email opt-in turned off and empty text for the
 * terms, opt-in label and pop-up.
 */
using Cylera.Mobile.Services.Authentication.Providers;

namespace CyleRa.Compete.Services.Authentication.Services
{
    public class  AccountCreationConfigurationProvider:
        IAccountCreationConfigurationProvider
    {
        public string TermsAndPrivacyHtml => string.Empty;
        
        public string EmailOptInLabelHtml => string.Empty;
        
        public string EmailOptInPopUpText => string.Empty;
        
        public bool EmailOptInEnabled => false;
    }
}
