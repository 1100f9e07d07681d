using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.Authentication.ViewModels.ViewModels;
using Cylera.Mobile.Services.AuthenticationService;
using Refit;

namespace Cylera.Mobile.Services.Authentication.ViewModels
{
    /// <summary>
    /// Drives the three sign-up steps: account (e-mail, password, username), personal details,
    /// then location, which creates the account. Each step is checked in the background and the
    /// screen moves on only when it passes.
    /// </summary>
    public class AccountCreationViewModel : BaseViewModel
    {
        protected readonly IAccountCreationViewManager viewManager;
        protected readonly AccountValidationService validation;
        protected readonly CustomerOptInSettings optInSettings;

        protected string emailAddress;
        protected string password;
        protected string username;
        protected string lastName;
        protected string phoneNumber;

        /// <summary>
        /// Extra work the app runs after the new account has signed in.
        /// </summary>
        public Func<Task> FinalAuthenticationTask { get; set; }

        public string FirstName { get; protected set; }

        public bool EmailOptInEnabled => viewManager.ConfigurationProvider?.EmailOptInEnabled ?? false;
        public string EmailOptInLabelHtml => viewManager.ConfigurationProvider?.EmailOptInLabelHtml;
        public string EmailOptInPopUpText => viewManager.ConfigurationProvider?.EmailOptInPopUpText;
        public string TermsAndPrivacyHtml => viewManager.ConfigurationProvider?.TermsAndPrivacyHtml;

        public AccountCreationViewModel(IAccountCreationViewManager viewManager, AccountValidationService validation, CustomerOptInSettings optInSettings)
            : base(validation?.authService)
        {
            this.viewManager = viewManager ?? throw new ArgumentNullException(nameof(viewManager));
            this.validation = validation;
            this.optInSettings = optInSettings ?? new CustomerOptInSettings();

            authService.UserCreationSuccess += OnUserCreationSuccess;
            authService.UserCreationFail += OnUserCreationFail;
            authService.AuthenticationRequired += OnAuthenticationRequired;
        }

        /// <summary>
        /// Step one: the e-mail must be free, the username free and well formed, the password
        /// must meet the server's policies. All failures are reported together.
        /// </summary>
        public virtual void ValidateAccountInfo(string email, string password, string username)
        {
            RunStep(async () =>
            {
                var messages = new List<string>();
                var errors = new List<AccountDataInput>();
                email = email?.Trim();
                username = username?.Trim();

                var (emailIsValid, emailMessages) = await validation.IsEmailAddressValid(email);
                if (!emailIsValid)
                {
                    errors.Add(AccountDataInput.Email);
                    messages.AddRange(emailMessages);
                }

                var (usernameIsValid, usernameMessages) = await validation.IsUsernameValid(username);
                if (!usernameIsValid)
                {
                    errors.Add(AccountDataInput.Username);
                    messages.AddRange(usernameMessages);
                }

                var (passwordIsValid, passwordMessages) = await validation.IsPasswordValid(password);
                if (!passwordIsValid)
                {
                    errors.Add(AccountDataInput.Password);
                    messages.AddRange(passwordMessages);
                }

                if (errors.Count > 0)
                {
                    // A field that failed without a message of its own gets the field's message.
                    if (!emailIsValid && emailMessages.Count == 0)
                        messages.Add(AccountValidationService.GetErrorMessage(AccountDataInput.Email));
                    if (!passwordIsValid && passwordMessages.Count == 0)
                        messages.Add(AccountValidationService.GetErrorMessage(AccountDataInput.Password));
                    viewManager.OnAccountValidationFailed(messages, errors);
                    return;
                }

                this.emailAddress = email;
                this.password = password;
                this.username = username;
                viewManager.ShowPersonalInfoForm();
            });
        }

        /// <summary>
        /// Step two: both names are required, the phone number may be left empty, and the user
        /// must confirm being 18 or older. It asks no server, so the screen is not made busy: the
        /// form's busy overlay, asked on and off at once, stays (it is added after the hide looked).
        /// </summary>
        public virtual void ValidatePersonalInfo(string firstName, string lastName, string phoneNumber, bool isOverEighteen)
        {
            RunStep(() =>
            {
                var errors = new List<AccountDataInput>();
                firstName = firstName?.Trim();
                lastName = lastName?.Trim();
                phoneNumber = phoneNumber?.Trim();

                if (!validation.IsNameValid(firstName))
                    errors.Add(AccountDataInput.FirstName);
                if (!validation.IsNameValid(lastName))
                    errors.Add(AccountDataInput.LastName);
                if (!validation.IsPhoneNumberValid(phoneNumber, false))
                    errors.Add(AccountDataInput.PhoneNumber);
                if (!isOverEighteen)
                    errors.Add(AccountDataInput.OverEighteen);

                if (errors.Count > 0)
                {
                    viewManager.OnPersonalValidationFailed(errors);
                    return Task.CompletedTask;
                }

                FirstName = firstName;
                this.lastName = lastName;
                this.phoneNumber = phoneNumber;
                viewManager.ShowLocationInfoForm();
                return Task.CompletedTask;
            }, false);
        }

        /// <summary>
        /// Step three: a country is required; the state only where the country lists states and
        /// the postal code only where the country has postal codes. When it passes, the account is
        /// created and signed in.
        /// </summary>
        public virtual void ValidateLocationInfo(string countryCode, string postalCode, string stateProvinceCode, string city)
        {
            RunStep(async () =>
            {
                var errors = new List<AccountDataInput>();
                var country = countryCode ?? string.Empty;
                var isStateRequired = AuthenticationModuleResource.StateProvinceEnabledForCountries.Contains(country);
                var isPostalCodeRequired = !AuthenticationModuleResource.PostalCodeDisabledForCountries.Contains(country);
                postalCode = postalCode?.Trim();
                city = city?.Trim();

                if (!validation.IsCountryValid(country))
                    errors.Add(AccountDataInput.AddressCountry);
                if (!validation.IsStateProvinceValid(stateProvinceCode, country, isStateRequired))
                    errors.Add(AccountDataInput.AddressState);
                if (!validation.IsPostalCodeValid(postalCode, country, isPostalCodeRequired))
                    errors.Add(AccountDataInput.AddressZip);
                if (!validation.IsCityValid(city))
                    errors.Add(AccountDataInput.City);

                if (errors.Count > 0)
                {
                    viewManager.OnLocationValidationFailed(errors);
                    return;
                }

                // Kept for the opt-in that follows a successful creation.
                optInSettings.PostalCode = postalCode;
                optInSettings.StateProvince = stateProvinceCode;

                var userProfile = new UserProfile
                {
                    Username = username,
                    EmailAddress = emailAddress,
                    FirstName = FirstName,
                    LastName = lastName,
                    PhoneNumber = phoneNumber,
                    Address = new UserProfileAddress
                    {
                        Country = country,
                        StateProvinceCode = string.IsNullOrWhiteSpace(stateProvinceCode) ? AuthenticationModuleResource.EmptyProfileValueWorkaround : stateProvinceCode,
                        PostalCode = string.IsNullOrWhiteSpace(postalCode) ? AuthenticationModuleResource.EmptyProfileValueWorkaround : postalCode,
                        City = string.IsNullOrWhiteSpace(city) ? AuthenticationModuleResource.EmptyProfileValueWorkaround : city,
                        Line1 = AuthenticationModuleResource.EmptyProfileValueWorkaround,
                        Line2 = string.Empty
                    }
                };

                // The outcome arrives through the creation events.
                await authService.CreateUserAsync(emailAddress, password, userProfile, FinalAuthenticationTask);
            });
        }

        /// <summary>
        /// Signs the new customer up for e-mails with the location given on step three.
        /// </summary>
        public virtual void SendCustomerOptIn()
        {
            Task.Run(async () =>
            {
                var response = await authService.SendCustomerOptInAsync(emailAddress, optInSettings.PostalCode, optInSettings.StateProvince);
                if (!response.Success)
                {
                    viewManager.OnError(response.Error);
                }
            });
        }

        /// <summary>
        /// Runs a step in the background, with the screen busy while it waits on the server; an
        /// exception goes to HandleError.
        /// </summary>
        protected virtual void RunStep(Func<Task> step, bool showBusy = true)
        {
            Task.Run(async () =>
            {
                if (showBusy)
                    viewManager.IsBusy(true);
                try
                {
                    await step();
                }
                catch (Exception ex)
                {
                    HandleError(ex);
                }
                if (showBusy)
                    viewManager.IsBusy(false);
            });
        }

        /// <summary>
        /// A server error about a form field is reported as a failed creation naming the field;
        /// other server errors with their status; anything else as an error.
        /// </summary>
        protected virtual void HandleError(Exception ex)
        {
            if (validation.IsApiError(ex, out string message, out var errors))
            {
                viewManager.OnUserCreationFail(message, errors);
            }
            else if (ex is ApiException apiException)
            {
                viewManager.OnApiError(apiException, apiException.StatusCode);
            }
            else
            {
                viewManager.OnError(ex);
            }
        }

        protected virtual void OnUserCreationSuccess(object sender, CreateUserSuccessEventArgs e)
        {
            viewManager.OnUserCreationSuccess(AuthenticationModuleResource.UserCreationSuccessMessage);
        }

        protected virtual void OnUserCreationFail(object sender, CreateUserErrorEventArgs e)
        {
            HandleError(e.Exception ?? new Exception(AuthenticationModuleResource.UserCreationFailureMessage));
        }

        protected virtual void OnAuthenticationRequired(object sender, EventArgs e)
        {
            viewManager.OnAuthenticationRequired();
        }

        public override void Dispose()
        {
            base.Dispose();
            authService.UserCreationSuccess -= OnUserCreationSuccess;
            authService.UserCreationFail -= OnUserCreationFail;
            authService.AuthenticationRequired -= OnAuthenticationRequired;
        }
    }
}
