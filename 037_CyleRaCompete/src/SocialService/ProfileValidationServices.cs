using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Social.Services;
using CyleRa.Social.ViewModels.ProfileScreen;

namespace CyleRa.Compete.SocialService
{
    /// <summary>
    /// The profile form's checks as the social view models define them.
    /// </summary>
    public class CustomerProfileValidationApiErrorService : CustomerProfileValidationService
    {
        public CustomerProfileValidationApiErrorService(IAuthenticationService authenticationService, IObscenityFilterService obscenityFilter) : base(authenticationService, obscenityFilter)
        {
        }
    }

    public class SocialProfileValidationApiErrorService : SocialProfileValidationService
    {
        public SocialProfileValidationApiErrorService(IObscenityFilterService obscenityFilter) : base(obscenityFilter)
        {
        }
    }
}
