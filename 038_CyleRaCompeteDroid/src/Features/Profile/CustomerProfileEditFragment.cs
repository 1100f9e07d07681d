using CyleRa.Compete.Bootstrapping;
using CyleRa.Mobile.GeoData.Service;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Fragments;
using CyleRa.Social.ViewModels.ProfileScreen;

namespace CyleRa.Compete.Droid.Features.Profile
{
    /// <summary>
    /// Edits the player's account details with the validation and location lookup the app registers.
    /// </summary>
    public class CustomerProfileEditFragment : BaseCustomerProfileEditFragment
    {
        protected override CustomerProfileValidationService ValidationService => Locator.Get<CustomerProfileValidationService>();

        protected override ILocationLookupService LocationLookupService => Locator.Get<ILocationLookupService>();

        public static CustomerProfileEditFragment NewInstance() => new CustomerProfileEditFragment();

        /// <summary>
        /// Left empty so an unauthenticated user is not redirected from the edit screen.
        /// </summary>
        public override void OnNotAuthenticated()
        {
        }
    }
}
