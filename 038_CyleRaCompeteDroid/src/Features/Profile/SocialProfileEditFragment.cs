/*
 * Supplies the profile edit screen's dependencies for this app, looking each one up from
 * Bootstrapping.Locator on every property access. NewInstance acts as the factory. The validation
 * service is looked up as SocialProfileValidationApiErrorService but exposed as
 * SocialProfileValidationService.
 */
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Mobile.Social.Droid.ProfileScreen.Fragments;
using CyleRa.Social.Services;
using CyleRa.Social.ViewModels.ProfileScreen;
using CyleRa.Compete.SocialService;

namespace CyleRa.Compete.Droid.Features.Profile
{
    public class SocialProfileEditFragment : BaseSocialProfileEditFragment
    {

        protected override IAuthenticationService AuthenticationService =>
            Bootstrapping.Locator.Get<IAuthenticationService>();

        protected override ISocialProfileService SocialProfileService => Bootstrapping.Locator.Get<ISocialProfileService>();

        protected override SocialProfileValidationService ValidationService => Bootstrapping.Locator.Get<SocialProfileValidationApiErrorService>();

        public static SocialProfileEditFragment NewInstance() => new SocialProfileEditFragment();

        /// <summary>
        /// Left empty, so an unauthenticated state causes no action here.
        /// </summary>
        public override void OnNotAuthenticated()
        {
            //do nothing
        }

    }
}
