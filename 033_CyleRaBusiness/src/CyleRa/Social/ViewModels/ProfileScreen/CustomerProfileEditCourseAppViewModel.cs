/*
 * Adds a postal-code length check in front of the inherited profile validation for the course app.
 * A code that is too long is reported to the view manager as a field error, and validation stops
 * there without running the base checks.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CyleRa.Social.ViewModels.ProfileScreen
{
    public class CustomerProfileEditCourseAppViewModel : CustomerProfileEditViewModel
    {
        private const int MaxPostalCodeLength = 12;

        public CustomerProfileEditCourseAppViewModel(ICustomerProfileEditViewManager profileEditViewManager,
            CustomerProfileValidationService profileValidationService)
            : base(profileEditViewManager, profileValidationService)
        {
        }

        protected override async Task<bool> ValidateProfile()
        {
            // If the address or postal code is null, the lifted comparison is false, so validation
            // falls through to the base checks. A 13-character code fails here; a 12-character
            // code passes on.
            if (Profile.Address?.PostalCode?.Length > MaxPostalCodeLength)
            {
                var errors = new List<UserProfileField>{UserProfileField.PostalCode};
                profileEditViewManager.OnCustomerProfileValidationFailed(new List<string>(), errors);
                return false;
            }
            // ConfigureAwait(false) means the code after the base validation may resume off the
            // captured context.
            return await base.ValidateProfile().ConfigureAwait(false);
        }
    }
}
