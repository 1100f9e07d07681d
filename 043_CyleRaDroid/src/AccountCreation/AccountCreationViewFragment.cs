using CyleRa.Business;
using CyleRa.Mobile.GeoData.Service;
using Cylera.Mobile.Services.Authentication.Droid.Views.Account;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.Authentication.Providers;
using Cylera.Mobile.Services.Authentication.ViewModels;
using Cylera.Mobile.Services.AuthenticationService;

namespace CyleRa.Droid.AccountCreation
{
    /// <summary>
    /// The shared account creation form with the course app's services; it goes back to the
    /// sign-in form that opened it.
    /// </summary>
    public class AccountCreationViewFragment : AccountCreationView
    {
        protected override AccountValidationService AccountValidationService => Locator.Get<AccountValidationService>();

        protected override CustomerOptInSettings OptInSettings => Locator.Get<CustomerOptInSettings>();

        protected override IDefaultCountryService DefaultCountryService => Locator.Get<IDefaultCountryService>();

        protected override ILocationLookupService LocationLookupService => Locator.Get<ILocationLookupService>();

        public override IAccountCreationConfigurationProvider ConfigurationProvider => Locator.Get<IAccountCreationConfigurationProvider>();

        protected override void ShowAuthenticationView()
        {
            Activity?.SupportFragmentManager.PopBackStack();
        }
    }
}
