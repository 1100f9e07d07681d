using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Mobile.GeoData.Service;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Fragments;
using CyleRa.Social.Media;
using CyleRa.Social.Services;

namespace CyleRa.Compete.Droid.Features.Profile
{
    /// <summary>
    /// The player's own profile, over the services the app registers; its account and social
    /// details open in the app's edit screens.
    /// </summary>
    public class PersonalProfileFragment : BasePersonalProfileFragment
    {
        protected override IAuthenticationService AuthenticationService => Locator.Get<IAuthenticationService>();
        protected override ISocialProfileService SocialProfileService => Locator.Get<ISocialProfileService>();
        protected override ILocationLookupService LocationLookupService => Locator.Get<ILocationLookupService>();
        protected override IBitmapPhotoRepository BitmapPhotoRepository => Locator.Get<IBitmapPhotoRepository>();

        protected override BaseCustomerProfileEditFragment GetCustomerProfileEditFragment() => new CustomerProfileEditFragment();

        protected override BaseSocialProfileEditFragment GetSocialProfileEditFragment() => SocialProfileEditFragment.NewInstance();

        public static PersonalProfileFragment NewInstance() => new PersonalProfileFragment();

        /// <summary>
        /// Left empty so an unauthenticated user is not redirected from the profile.
        /// </summary>
        public override void OnNotAuthenticated()
        {
        }
    }
}
