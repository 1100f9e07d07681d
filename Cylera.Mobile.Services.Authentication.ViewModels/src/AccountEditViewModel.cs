using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.Authentication.ViewModels.ViewModels;

namespace Cylera.Mobile.Services.Authentication.ViewModels
{
    /// <summary>
    /// Loads the signed-in user's profile for editing, checks the edited fields and saves them.
    /// The screen edits <see cref="UserProfile"/> in place; every outcome is reported through the
    /// view manager from a background thread.
    /// </summary>
    public class AccountEditViewModel : BaseViewModel
    {
        protected IAccountEditViewManager viewManager;
        protected readonly AccountValidationService validation;

        /// <summary>
        /// Guards against a second save while one runs.
        /// </summary>
        protected volatile bool isUpdating = false;

        /// <summary>
        /// The e-mail address and username as loaded, so the server is asked about them only when
        /// the user changed them.
        /// </summary>
        protected string OriginalEmailAddress { get; private set; }
        protected string OriginalUsername { get; private set; }

        /// <summary>
        /// The date picker starts 35 years back and allows no date after today.
        /// </summary>
        public static DateTime DateOfBirthDefault = DateTime.UtcNow.Date.AddYears(-35);
        public static DateTime DateOfBirthMax = DateTime.UtcNow.Date;

        public UserProfile UserProfile { get; protected set; }

        /// <summary>
        /// The date of birth as the form shows it, e.g. "03/21/1980"; empty when unset.
        /// </summary>
        public string DateOfBirth => UserProfile?.DateOfBirth?.ToString("MM/dd/yyyy") ?? string.Empty;

        /// <summary>
        /// True when the profile lacks a field a round of golf needs: a name, a gender or a
        /// handicap. Hyphens and blanks alone count as missing.
        /// </summary>
        public virtual bool IsMissingRequiredFields =>
            string.IsNullOrWhiteSpace(UserProfile?.FirstName?.Trim('-')) ||
            string.IsNullOrWhiteSpace(UserProfile?.LastName?.Trim('-')) ||
            UserProfile?.Gender == null ||
            UserProfile?.Handicap == null;

        public AccountEditViewModel(IAccountEditViewManager viewManager, AccountValidationService validation)
            : base(validation?.authService)
        {
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            this.validation = validation;
        }

        /// <summary>
        /// Fetches the profile from the server; without a signed-in user the screen is told so.
        /// </summary>
        public virtual void Initialize()
        {
            Task.Run(async () =>
            {
                viewManager.IsBusy(true);
                try
                {
                    if (!await authService.IsAuthenticated())
                    {
                        viewManager.OnNotAuthenticated();
                    }
                    else
                    {
                        SetProfile(await authService.GetUserProfileAsync(true));
                        viewManager.OnUserProfileReceived(UserProfile);
                        viewManager.OnInitialized();
                    }
                }
                catch (Exception ex)
                {
                    viewManager.OnError(ex);
                }
                viewManager.IsBusy(false);
            });
        }

        /// <summary>
        /// Checks the edited profile and saves it; the server's answer replaces the profile.
        /// </summary>
        public virtual void UpdateUserProfile()
        {
            if (isUpdating || UserProfile == null) return;
            isUpdating = true;

            Task.Run(async () =>
            {
                viewManager.IsBusy(true);
                try
                {
                    if (await ValidateProfile())
                    {
                        SetProfile(await authService.UpdateUserProfileAsync(UserProfile));
                        viewManager.OnUserProfileUpdateSuccess();
                    }
                }
                catch (Exception ex)
                {
                    if (validation.IsApiError(ex, out string message, out var errors))
                        viewManager.OnUserProfileUpdateFailed(message, errors);
                    else viewManager.OnError(ex);
                }
                isUpdating = false;
                viewManager.IsBusy(false);
            });
        }

        /// <summary>
        /// Runs every check and reports all failing fields at once; returns true when none failed.
        /// Where a country has no states or postal codes, the field is filled with the empty-value
        /// workaround and not required.
        /// </summary>
        protected virtual async Task<bool> ValidateProfile()
        {
            if (UserProfile.Address == null) UserProfile.Address = new UserProfileAddress();

            var errors = new List<AccountDataInput>();
            var messages = new List<string>();

            var country = UserProfile.Address.Country ?? string.Empty;
            var isStateProvinceEnabled = AuthenticationModuleResource.StateProvinceEnabledForCountries.Contains(country);
            var isPostalCodeEnabled = !AuthenticationModuleResource.PostalCodeDisabledForCountries.Contains(country);
            if (!isStateProvinceEnabled) UserProfile.Address.StateProvinceCode = AuthenticationModuleResource.EmptyProfileValueWorkaround;
            if (!isPostalCodeEnabled) UserProfile.Address.PostalCode = AuthenticationModuleResource.EmptyProfileValueWorkaround;

            if (!validation.IsNameValid(UserProfile.FirstName))
                errors.Add(AccountDataInput.UserFirstName);
            if (!validation.IsNameValid(UserProfile.LastName))
                errors.Add(AccountDataInput.UserLastName);
            if (!validation.IsDateOfBirthValid(UserProfile.DateOfBirth, false))
                errors.Add(AccountDataInput.OverEighteen);
            if (!validation.IsPhoneNumberValid(UserProfile.PhoneNumber, false))
                errors.Add(AccountDataInput.UserPhoneNumber);
            if (!validation.IsAddressValid(UserProfile.Address.Line1))
                errors.Add(AccountDataInput.AddressLine1);
            if (!validation.IsCountryValid(country))
                errors.Add(AccountDataInput.AddressCountry);
            if (!validation.IsStateProvinceValid(UserProfile.Address.StateProvinceCode, country, isStateProvinceEnabled))
                errors.Add(AccountDataInput.AddressState);
            if (!validation.IsPostalCodeValid(UserProfile.Address.PostalCode, country, isPostalCodeEnabled))
                errors.Add(AccountDataInput.AddressPostalCode);
            if (!validation.IsCityValid(UserProfile.Address.City))
                errors.Add(AccountDataInput.AddressCity);

            var email = UserProfile.EmailAddress ?? string.Empty;
            if (!string.Equals(OriginalEmailAddress ?? string.Empty, email, StringComparison.OrdinalIgnoreCase))
            {
                var (isValid, invalidMessages) = await validation.IsEmailAddressValid(email);
                if (!isValid)
                {
                    messages.AddRange(invalidMessages);
                    errors.Add(AccountDataInput.UserEmailAddress);
                }
            }

            var username = UserProfile.Username ?? string.Empty;
            if (!Equals(OriginalUsername ?? string.Empty, username))
            {
                var (isValid, invalidMessages) = await validation.IsUsernameValid(username);
                if (!isValid)
                {
                    messages.AddRange(invalidMessages);
                    // The username's own message already says what is wrong with it.
                    if (invalidMessages.Count == 0) errors.Add(AccountDataInput.UserUsername);
                }
            }

            var hasErrors = errors.Count > 0 || messages.Count > 0;
            if (hasErrors)
                viewManager.OnUserProfileValidationFailed(messages, errors);

            return !hasErrors;
        }

        protected virtual void SetProfile(UserProfile profile)
        {
            UserProfile = profile;
            OriginalEmailAddress = profile?.EmailAddress;
            OriginalUsername = profile?.Username;
        }

        public override void Dispose()
        {
            base.Dispose();
            viewManager = null;
        }
    }
}
