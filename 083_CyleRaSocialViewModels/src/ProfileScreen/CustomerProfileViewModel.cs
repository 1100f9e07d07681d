/*
 * Read-only customer profile model. It loads the profile through the authentication service,
 * stores it with SetProfile and formats gender, birth date and handicap for display, returning
 * null when a value is absent. Each stored profile triggers DidSetProfile, which passes it to the
 * view manager.
 */
using CyleRa.Mobile.Models.Enumerations;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Social.ViewModels.ProfileScreen.Util;
using System;
using System.Threading.Tasks;

namespace CyleRa.Social.ViewModels.ProfileScreen
{
    public class CustomerProfileViewModel : BasePersonalProfileViewModel<UserProfile>
    {
        protected readonly ICustomerProfileViewManager profileViewManager;
        protected readonly IAuthenticationService authenticationService;

        /// <summary>
        /// Static and settable, so a change affects every instance. The abbreviated month name
        /// follows the current culture.
        /// </summary>
        public static string DateOfBirthDateFormat = "MMM d, yyyy";

        public string Gender => Profile?.Gender.HasValue == true ? ResourceUtil.GetGenderString(Profile.Gender.Value) : null;
        public string DateOfBirth => Profile?.DateOfBirth.HasValue == true ? Profile.DateOfBirth.Value.ToString(DateOfBirthDateFormat) : null;
        public string Handicap => Profile?.Handicap.HasValue == true
            ? Profile.Handicap.Value.ConvertToString()
            : null;

        public CustomerProfileViewModel(ICustomerProfileViewManager profileViewManager, IAuthenticationService authenticationService) : base(profileViewManager)
        {
            this.profileViewManager = profileViewManager ?? throw new ArgumentNullException(nameof(profileViewManager));
            this.authenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
        }

        public override Task<bool> IsAuthenticated() => authenticationService.IsAuthenticated();

        /// <summary>
        /// Awaits the service, stores the result through SetProfile, which raises the view
        /// notification, and returns the same object.
        /// </summary>
        protected override async Task<UserProfile> GetProfile(bool forceReload)
        {
            var profile = await authenticationService.GetUserProfileAsync(forceReload);
            SetProfile(profile);
            return profile;
        }

        /// <summary>
        /// Subclasses that override this must call it, or the view manager never receives the
        /// profile.
        /// </summary>
        protected override void DidSetProfile()
        {
            base.DidSetProfile();
            profileViewManager.OnCustomerProfileReceived(Profile);
        }
    }
}
