using CyleRa.Mobile.GeoData.Service;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Fragments;
using CyleRa.Social.ViewModels.ProfileScreen;

namespace CyleRa.Compete.Droid.Features.Profile
{
    public class CustomerProfileEditFragment : BaseCustomerProfileEditFragment
    {
        protected override CustomerProfileValidationService ValidationService => Bootstrapping.Locator.Get<CustomerProfileValidationService>();

        protected override ILocationLookupService LocationLookupService => Bootstrapping.Locator.Get<ILocationLookupService>();

        public override void OnNotAuthenticated()
        {
        }
    }
}
