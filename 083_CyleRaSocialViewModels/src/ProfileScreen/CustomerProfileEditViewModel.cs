/*
 * Edits a customer's personal profile. UpdateProfile starts a background pass that checks
 * authentication, trims over-long fields, validates locally and through the server, saves through
 * the authentication service and reports each outcome to the edit view manager. SanitizeProfile
 * must run before ValidateProfile so that length limits are applied before anything is checked.
 * Every load or successful save passes through DidSetProfile, which records the email and username
 * that ValidateProfile compares against. The isUpdating flag covers the whole pass and drops
 * repeat calls until the running pass ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Social.Services;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Social.ViewModels.ProfileScreen.Util;
using CyleRa.Social.ViewModels.Utils;

namespace CyleRa.Social.ViewModels.ProfileScreen
{
    public class CustomerProfileEditViewModel : CustomerProfileViewModel
    {
        protected readonly ICustomerProfileEditViewManager profileEditViewManager;
        protected readonly CustomerProfileValidationService profileValidationService;

        /// <summary>
        /// UpdateProfile sets this synchronously, and every exit path of its background task clears
        /// it. It is volatile so the next caller sees the reset made on the background thread.
        /// </summary>
        protected volatile bool isUpdating = false;

        /// <summary>
        /// Captured whenever a profile is set. ValidateProfile calls the server email check only
        /// when the current value differs from this one.
        /// </summary>
        protected string OriginalEmailAddress { get; private set; }
        protected string OriginalUsername { get; private set; }

        /// <summary>
        /// These three dates are computed once, when the type is initialised, from the UTC date:
        /// 35, 18 and 100 years before it.
        /// </summary>
        public static DateTime DateOfBirthDefault = DateTime.UtcNow.Date.AddYears(-35);
        public static DateTime DateOfBirthMinimumAge = DateTime.UtcNow.Date.AddYears(-18);
        public static DateTime DateOfBirthMaximumAge = DateTime.UtcNow.Date.AddYears(-100);

        /// <summary>
        /// A field counts as missing when it is null, empty or whitespace after leading and
        /// trailing dashes are stripped. For example, a first name of "--" trims to "" and makes
        /// this true. A null profile or a null address also makes it true.
        /// </summary>
        public virtual bool IsMissingRequiredFields
        {
            get => !(!string.IsNullOrWhiteSpace(Profile?.FirstName?.Trim('-')) &&
                     !string.IsNullOrWhiteSpace(Profile?.LastName?.Trim('-')) &&
                     !string.IsNullOrWhiteSpace(Profile?.Address?.Line1?.Trim('-')) &&
                     !string.IsNullOrWhiteSpace(Profile?.Address?.City?.Trim('-')) &&
                     !string.IsNullOrWhiteSpace(Profile?.Address?.StateProvinceCode?.Trim('-')) &&
                     !string.IsNullOrWhiteSpace(Profile?.Address?.PostalCode?.Trim('-')) &&
                     !string.IsNullOrWhiteSpace(Profile?.Address?.Country?.Trim('-')));
        }

        /// <summary>
        /// The base receives the validation service's authentication service. If
        /// profileValidationService is null, the base gets null and throws its
        /// ArgumentNullException for authenticationService before this constructor's own checks
        /// run.
        /// </summary>
        public CustomerProfileEditViewModel(
            ICustomerProfileEditViewManager profileEditViewManager,
            CustomerProfileValidationService profileValidationService
            ) : base(profileEditViewManager, profileValidationService?.authenticationService)
        {
            this.profileEditViewManager = profileEditViewManager ?? throw new ArgumentNullException(nameof(profileEditViewManager));
            this.profileValidationService = profileValidationService ?? throw new ArgumentNullException(nameof(profileValidationService));
        }

        /// <summary>
        /// Returns at once while the work runs on a thread-pool task, so every view manager
        /// callback below is raised off the calling thread.
        /// </summary>
        public virtual void UpdateProfile()
        {
            if (isUpdating) return;
            isUpdating = true;

            Task.Run(async () =>
            {
                profileEditViewManager.IsBusy(this, true);
                try
                {
                    // Each early return resets isUpdating and the busy state itself, because
                    // returning skips the reset at the end of the task.
                    if (!await IsAuthenticated())
                    {
                        isUpdating = false;
                        profileEditViewManager.OnNotAuthenticated();
                        profileEditViewManager.IsBusy(this, false);
                        return;
                    }

                    SanitizeProfile();
                    if (!await ValidateProfile())
                    {
                        isUpdating = false;
                        profileEditViewManager.IsBusy(this, false);
                        return;
                    }

                    // SetProfile on the returned user runs DidSetProfile, which notifies the view
                    // and refreshes the email and username baselines. A later save then skips
                    // their server checks unless they change again.
                    var user = await authenticationService.UpdateUserProfileAsync(Profile);
                    SetProfile(user);
                    profileEditViewManager.OnCustomerProfileUpdateSuccess();
                }
                catch (Exception ex)
                {
                    // API errors that carry a message and per-field errors go to the update-failed
                    // callback. Any other exception goes to the generic error handler.
                    if (profileValidationService.IsApiError(ex, out string message, out var errors))
                        profileEditViewManager.OnCustomerProfileUpdateFailed(message, errors);
                    else profileEditViewManager.OnError(this, ex);
                }
                isUpdating = false;
                profileEditViewManager.IsBusy(this, false);
            });
        }

        /// <summary>
        /// Truncates first name, last name and city to their ResourceUtil limits. Other fields stay
        /// as entered, and a null field stays null.
        /// </summary>
        protected virtual void SanitizeProfile()
        {
            if (Profile == null) ThrowProfileNullException();

            Profile.FirstName = Profile.FirstName?.Truncate(ResourceUtil.NameFieldMaxCharCount);
            Profile.LastName = Profile.LastName?.Truncate(ResourceUtil.NameFieldMaxCharCount);
            if (Profile.Address != null)
                Profile.Address.City = Profile.Address.City?.Truncate(ResourceUtil.CityFieldMaxCharCount);
        }

        /// <summary>
        /// Collects every failing field instead of stopping at the first, then reports them all in
        /// one callback. Returns true only when no field failed.
        /// </summary>
        protected virtual async Task<bool> ValidateProfile()
        {
            if (Profile == null) ThrowProfileNullException();
            // An empty address is created so that the checks below can read its members without
            // null checks.
            if (Profile.Address == null) Profile.Address = new Cylera.Mobile.Services.Authentication.Models.UserProfileAddress();

            var errors = new List<UserProfileField>();
            var messages = new List<string>();

            var country = Profile.Address.Country ?? string.Empty;
            // State or province applies only to countries in the enabled list, while postal code
            // applies unless the country is in the disabled list. A field that does not apply is
            // overwritten with Resource.EmptyValueWorkaround, and its validator also receives the
            // enabled flag.
            var isStateProvinceEnabled = ResourceUtil.StateProvinceEnabledForCountries.Contains(country);
            var isPostalCodeEnabled = !ResourceUtil.PostalCodeDisabledForCountries.Contains(country);
            if (!isStateProvinceEnabled) Profile.Address.StateProvinceCode = Resource.EmptyValueWorkaround;
            if (!isPostalCodeEnabled) Profile.Address.PostalCode = Resource.EmptyValueWorkaround;

            var stateProvince = Profile.Address.StateProvinceCode;
            var postalCode = Profile.Address.PostalCode;

            // client side validations
            if (!profileValidationService.IsNameValid(Profile.FirstName))
                errors.Add(UserProfileField.FirstName);
            if (!profileValidationService.IsNameValid(Profile.LastName))
                errors.Add(UserProfileField.LastName);
            // A failing date of birth is reported under the OverEighteen field code.
            if (!profileValidationService.IsDateOfBirthValid(Profile.DateOfBirth, false))
                errors.Add(UserProfileField.OverEighteen);
            if (!profileValidationService.IsPhoneNumberValid(Profile.PhoneNumber, false))
                errors.Add(UserProfileField.PhoneNumber);
            if (!profileValidationService.IsAddressValid(Profile.Address.Line1))
                errors.Add(UserProfileField.AddressLine1);
            if (!profileValidationService.IsAddressValid(Profile.Address.Line2, isRequired: false))
                errors.Add(UserProfileField.AddressLine2);
            if (!profileValidationService.IsCountryValid(country))
                errors.Add(UserProfileField.Country);
            if (!profileValidationService.IsStateProvinceValid(stateProvince, country, isStateProvinceEnabled))
                errors.Add(UserProfileField.StateOrProvince);
            if (!profileValidationService.IsPostalCodeValid(postalCode, country, isPostalCodeEnabled))
                errors.Add(UserProfileField.PostalCode);
            if (!profileValidationService.IsCityValid(Profile.Address.City))
                errors.Add(UserProfileField.City);

            // server side validations
            var email = Profile.EmailAddress ?? string.Empty;
            // A null email becomes an empty string. So when the original email was null and the
            // field is still empty, the two differ and the server check still runs. Only these
            // server checks add text to messages; client-side failures add field codes alone.
            if (!Equals(OriginalEmailAddress, email))
            {
                (bool isValid, var invalidMessages) = await profileValidationService.IsEmailAddressValid(email);
                if (!isValid)
                {
                    messages.AddRange(invalidMessages);
                    errors.Add(UserProfileField.EmailAddress);
                }
            }

            var username = Profile.Username ?? string.Empty;
            if (!Equals(OriginalUsername, username))
            {
                (bool isValid, var invalidMessages) = await profileValidationService.IsUsernameValid(username);
                if (!isValid)
                {
                    messages.AddRange(invalidMessages);
                    errors.Add(UserProfileField.Username);
                }
            }

            // The view manager decides handicap validity, not the validation service.
            if (!profileEditViewManager.ValidHandicap())
                errors.Add(UserProfileField.Handicap);

            var hasErrors = errors.Count > 0;
            if (hasErrors)
                profileEditViewManager.OnCustomerProfileValidationFailed(messages, errors);

            return !hasErrors;
        }

        /// <summary>
        /// The base handling runs first, so the view is notified with the new profile before the
        /// baselines are replaced.
        /// </summary>
        protected override void DidSetProfile()
        {
            base.DidSetProfile();
            OriginalEmailAddress = Profile.EmailAddress;
            OriginalUsername = Profile.Username;
        }
    }
}
