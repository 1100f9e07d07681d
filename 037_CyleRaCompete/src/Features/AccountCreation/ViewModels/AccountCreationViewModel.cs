/*
 * Runs a three-step sign-up flow: personal details, then credentials, then address, and then
 * creates the account. Each Add…AndNavigate method stores its input in one of three shared data
 * objects and validates it on a background task. It moves to the next screen only when no errors
 * are found, and the last step calls the auth service. Country, state and gender drop-downs are
 * fed from the location lookup service and fixed lists, and each pick is written back into the
 * same data objects. Initialize must run to subscribe to the auth service's creation events, and
 * Dispose unsubscribes from them.
 */
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.Authentication.ViewModels;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Base.ViewModels;
using CyleRa.Compete.Errors;
using CyleRa.Compete.Features.AccountCreation.ViewManagers;
using CyleRa.Compete.Services.Common;
using CyleRa.Compete.Util;
using CyleRa.Compete.Util.UI;
using CyleRa.Mobile.GeoData.Model;
using CyleRa.Mobile.GeoData.Service;
using CyleRa.Mobile.Models.Enumerations;
using CyleRa.Mobile.Util.UriQuery.Parser;
using CyleRa.Mobile.Validation.Data;
using CyleRa.Mobile.Validation.Data.Validators;
using Refit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace CyleRa.Compete.Features.AccountCreation.ViewModels
{
    /// <summary>
    /// View model behind the account creation screens, driving an ICreateAccountViewManager and
    /// answering its drop-down requests.
    /// </summary>
    public class AccountCreationViewModel : BaseViewModel, IDropDownMannager, IDisposable

    {
        /// <summary>
        /// Upper bound used by ValidateEmailLenght; a length equal to it still passes.
        /// </summary>
        protected const int EmailAddressMaxLength = 150;

        /// <summary>
        /// Evaluates to the text of its own name and is passed as the cache key to
        /// GetCountriesAsync.
        /// </summary>
        private string CacheKeyCountries => nameof(CacheKeyCountries);

        private string CacheKeyStates => nameof(CacheKeyStates);

        /// <summary>
        /// Yields null when the base view manager is not an ICreateAccountViewManager, which is why
        /// most UI calls below use ?. on it.
        /// </summary>
        protected ICreateAccountViewManager ViewManager => BaseViewManager as ICreateAccountViewManager;

        protected ILocationLookupService locationLookupService;
        protected IAuthenticationService authService;
        protected INavigationService navigationService;
        protected AccountValidationService validation;

        /// <summary>
        /// Each of these three objects holds one step's input until CreateAccountAsync combines
        /// them into a UserProfile.
        /// </summary>
        protected NewAccountUserData accountUserData;
        protected NewAccountCredentialsData accountCredentialsData;
        protected NewAccountAddressData accountAddressData;

        /// <summary>
        /// Passed to GetCountriesAsync together with the cache key.
        /// </summary>
        public string[] firstCountries;
        /// <summary>
        /// Its order matters: LoadGenderList maps Female to index 1 and everything else to index 0.
        /// </summary>
        public Gender[] genderList;

        /// <summary>
        /// Inclusive handicap bounds used by ValidateHandicap and quoted in its error message.
        /// </summary>
        protected const float handicapMaleMin = -10.0f;
        protected const float handicapMaleMax = 36.4f;
        protected const float handicapFemaleMin = -10.0f;
        protected const float handicapFemaleMax = 40.4f;

        public AccountCreationViewModel(

            ICreateAccountViewManager baseViewManager,
            ILocationLookupService locationLookupService,
            INavigationService navigationService,
            AccountValidationService validation

        ) : base(baseViewManager)
        {
            this.locationLookupService = locationLookupService ?? throw new ArgumentNullException(nameof(locationLookupService));
            this.validation = validation ?? throw new ArgumentNullException(nameof(validation));
            this.navigationService = navigationService ?? throw new ArgumentNullException(nameof(navigationService));
            // The auth service is taken from the validation service and is not null-checked on its
            // own.
            this.authService = validation.authService;
            firstCountries = new string[] { "US" };
            genderList = new Gender[] { Gender.Male, Gender.Female };

            // Only the first step's data exists up front; the credential and address objects are
            // created when their screens are reached.
            accountUserData = new NewAccountUserData();
        }


        /// <summary>
        /// Returns whether the new length fits and shows an alert when it does not; for example 150
        /// passes and 151 fails.
        /// </summary>
        public virtual bool ValidateEmailLenght(int newLength)
        {
            bool isValid = newLength <= EmailAddressMaxLength;

            if (!isValid)
            {
                ShowMessage("Validation Error", $"The email address provided must be less than {EmailAddressMaxLength} characters", null);
            }

            return isValid;
        }

        /// <summary>
        /// Must be called before account creation so the success and failure handlers are attached;
        /// Dispose removes them again.
        /// </summary>
        public virtual void Initialize()
        {
            authService.UserCreationSuccess += OnUserCreationSuccess;
            authService.UserCreationFail += OnUserCreationFail;
        }

        /// <summary>
        /// Shows the failure through HandleException and clears the view manager's busy state on
        /// the UI thread.
        /// </summary>
        protected virtual void OnUserCreationFail(object sender, CreateUserErrorEventArgs e)
        {
            HandleException(e.Exception);

            RunOnUiThread(() => ViewManager.IsBusy(false));
        }

        protected virtual void OnUserCreationSuccess(object sender, CreateUserSuccessEventArgs e)
        {
            // A null event or profile yields the title "Welcome !".
            string title = $"Welcome {e?.UserProfile?.FirstName ?? string.Empty}!";

            // Dismissing the welcome alert runs CloseCreateAccountFlow.
            ShowMessage(title, AuthenticationModuleResource.UserCreationSuccessMessage, CloseCreateAccountFlow);

            RunOnUiThread(() => ViewManager.IsBusy(false));
        }

        public virtual void AddAccountUserDataAndNavigate(NewAccountUserData newData)
        {
            // Trimmed names and handicap text are copied into the kept object rather than
            // replacing it, so a gender already chosen from the drop-down is not lost.
            accountUserData = accountUserData ?? new NewAccountUserData();
            accountUserData.FirstName = newData?.FirstName?.Trim();
            accountUserData.LastName = newData?.LastName?.Trim();
            accountUserData.HandicapValue = newData?.HandicapValue?.Trim();

            ValidateDataAndNavigate(accountUserData, NavigateToCredentialScreen);
        }

        public virtual void AddAccountCredentialDataAndNavigate(NewAccountCredentialsData newData)
        {
            // A null argument keeps the previous credentials object; if that object is also null,
            // TrimData throws.
            accountCredentialsData = newData ?? accountCredentialsData;
            accountCredentialsData.TrimData();

            ValidateDataAndNavigate(accountCredentialsData, NavigateToAddressScreen);
        }

        public virtual void AddAccountAddressDataAndNavigate(NewAccountAddressData newData)
        {
            // Only the postal code comes from the argument; country and state were already set on
            // accountAddressData by the drop-down selections, and this object exists only after
            // NavigateToAddressScreen has run.
            accountAddressData.PostalCode = newData?.PostalCode;

            ValidateDataAndNavigate(accountAddressData, CreateAccount);
        }

        protected virtual void ValidateDataAndNavigate(NewAccountData newAccountData, Action navigateToCredentialScreen)
        {
            // Runs the validation as a background task without waiting for it; the async method
            // catches its own exceptions.
            Task.Run(async () => await ValidateDataAndNavigateAsync(newAccountData, navigateToCredentialScreen));
        }

        /// <summary>
        /// Picks the checks by the runtime type of the data, collects all error messages, and
        /// invokes the continuation only when the list is empty. When there are errors, one
        /// GeneralException is thrown, caught below and shown.
        /// </summary>
        protected virtual async Task ValidateDataAndNavigateAsync(NewAccountData newAccountData, Action navigateToCredentialScreen)
        {
            // Busy is cleared on failure in the catch block and on success by the navigation
            // continuation.
            IsBusy(true);
            try
            {
                IList<string> errors = new List<string>();

                if (newAccountData is NewAccountUserData userData)
                {
                    bool firstnameIsValid = validation.IsNameValid(userData.FirstName, true);
                    bool lastNameIsValid = validation.IsNameValid(userData.LastName, true);

                    if (!firstnameIsValid)
                    {
                        errors.Add(AccountValidationService.GetErrorMessage(AccountDataInput.FirstName));
                    }
                    if (!lastNameIsValid)
                    {
                        errors.Add(AccountValidationService.GetErrorMessage(AccountDataInput.LastName));
                    }

                    // The gender is checked first because the handicap range depends on it.
                    var selected = userData.Gender.HasValue;
                    if (!selected)
                    {
                        errors.Add("Gender required.");
                    }
                    else
                    {
                        Gender gender = userData.Gender.Value;
                        // For example, a male with handicap 37 fails against -10 to 36.4, and the
                        // message reads "...must be a number between -10 and 36.4."
                        var isHandicapValid = ValidateHandicap(gender, userData.Handicap, out float minHdc, out float maxHdc);
                        if (!isHandicapValid)
                        {
                            errors.Add(
                                $"The handicap for {GetGenderLabel(gender)} must be a number between {minHdc} and {maxHdc}.");
                        }
                    }
                }

                //Validate user credentials
                else if (newAccountData is NewAccountCredentialsData credentialsData)
                {
                    // The email check runs first and on its own; username and password are then
                    // checked together, and their errors follow the email errors in that order.
                    var (emailIsValid, emailErrors) = await validation.IsEmailAddressValid(credentialsData.EmailAddress);
                    if (!emailIsValid)
                    {
                        errors = errors.Concat(emailErrors).ToList();
                    }

                    var validateUsernameTask = validation.IsUsernameValid(credentialsData.Username);
                    var validatePasswordTask = validation.IsPasswordValid(credentialsData.Password);
                    await Task.WhenAll(validatePasswordTask, validateUsernameTask);

                    var (usernameIsValid, usernameErrors) = validateUsernameTask.Result;
                    var (passwordIsValid, passwordErrors) = validatePasswordTask.Result;

                    if (!usernameIsValid)
                    {
                        errors = errors.Concat(usernameErrors).ToList();
                    }
                    if (!passwordIsValid)
                    {
                        errors = errors.Concat(passwordErrors).ToList();
                    }
                }
                //Validate adress info -> all combinations
                else if (newAccountData is NewAccountAddressData adressData)
                {
                    // Missing country, state or postal code becomes an empty string, so the
                    // lookups and validators below never receive null.
                    string countryCode = adressData?.Country?.Code ?? string.Empty;
                    string stateCode = adressData?.State?.Code ?? string.Empty;
                    string postalCode = adressData?.PostalCode ?? string.Empty;
                    bool isStateRequired = AuthenticationModuleResource.StateProvinceEnabledForCountries.Contains(countryCode);
                    bool isZipCodeRequired = ZipCodeValidator.IsPostalCodeRequired(countryCode);

                    // When the country has no state list or needs no postal code, the field is
                    // replaced with the placeholder value before validation, so the value that is
                    // not needed does not count as an error.
                    if (!isStateRequired)
                    {
                        stateCode = AuthenticationModuleResource.EmptyProfileValueWorkaround;
                    }

                    if (!isZipCodeRequired)
                    {
                        postalCode = AuthenticationModuleResource.EmptyProfileValueWorkaround;
                    }

                    bool countryIsValid = validation.IsCountryValid(countryCode, true);
                    bool stateProvinceIsValid = validation.IsStateProvinceValid(stateCode, countryCode, isStateRequired);
                    bool zipCodeIsValid = validation.IsPostalCodeValid(postalCode, countryCode, isZipCodeRequired);

                    if (!countryIsValid)
                    {
                        errors.Add(AccountValidationService.GetErrorMessage(AccountDataInput.AddressCountry));
                    }
                    if (!stateProvinceIsValid)
                    {
                        errors.Add(AccountValidationService.GetErrorMessage(AccountDataInput.AddressState));
                    }
                    if (!zipCodeIsValid)
                    {
                        errors.Add(AccountValidationService.GetErrorMessage(AccountDataInput.AddressZip));
                    }
                }

                // Errors are joined into one message through GetErrorDetails and handled by the
                // catch below like any other failure.
                if (errors?.Count > 0)
                {
                    throw new GeneralException("Error", AccountValidationService.GetErrorDetails(errors));
                }
                navigateToCredentialScreen?.Invoke();
            }
            catch (Exception ex)
            {
                HandleError(ex);
                IsBusy(false);
            }
        }

        /// <summary>
        /// Returns whether hdc lies inside the inclusive range and reports the range used through
        /// min and max for the error message.
        /// </summary>
        protected virtual bool ValidateHandicap(Gender gender, float hdc, out float min, out float max)
        {
            if (gender == Gender.Male)
            {
                min = handicapMaleMin;
                max = handicapMaleMax;
            }
            else
            {
                min = handicapMaleMin;
                max = handicapFemaleMax;
            }
            return (hdc >= min && hdc <= max);
        }

        protected virtual void CreateAccount()
        {
            Task.Run(CreateAccountAsync);
        }

        protected async Task CreateAccountAsync()
        {
            try
            {
                var userProfile = new UserProfile()
                {
                    Username = accountCredentialsData.Username,
                    EmailAddress = accountCredentialsData.EmailAddress,
                    FirstName = accountUserData.FirstName,
                    LastName = accountUserData.LastName,
                    Handicap = accountUserData.Handicap,
                    Gender = accountUserData.Gender,
                    Address = new UserProfileAddress()
                    {
                        Country = accountAddressData.Country.Code,
                        PostalCode = accountAddressData.PostalCode,
                        StateProvinceCode = accountAddressData.State?.Code ?? AuthenticationModuleResource.EmptyProfileValueWorkaround,
                        Line1 = AuthenticationModuleResource.EmptyProfileValueWorkaround,
                        Line2 = string.Empty
                    }
                };

                // FinalAuthenticationAsync is passed as the callback; in this class it does
                // nothing.
                await authService.CreateUserAsync(accountCredentialsData.EmailAddress, accountCredentialsData.Password, userProfile, FinalAuthenticationAsync);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                IsBusy(false);
            }
        }

        /// <summary>
        /// A recognized API error is shown with its property details, or the generic creation
        /// failure text if none are found. An ApiException with a body is then shown with its
        /// content message, and any other exception is passed on as is.
        /// </summary>
        protected virtual void HandleException(Exception ex)
        {
            if (validation.IsApiError(ex, out string name, out var errorProperties))
            {
                var errorMessage = AccountValidationService.GetErrorDetails(errorProperties) ?? AuthenticationModuleResource.UserCreationFailureMessage;
                HandleError(new GeneralException("Error", errorMessage));
            }

            if (ex is ApiException && ((ApiException)ex).HasContent)
            {
                var contentMessage = ExceptionUtil.GetContentMessage((ApiException)ex);
                HandleError(new GeneralException("Error", contentMessage));
            }
            else
            {
                HandleError(ex);
            }
        }

        /// <summary>
        /// Re-enables the view's primary action before the base handling, so the user can submit
        /// again after any error.
        /// </summary>
        public override void HandleError(Exception error)
        {
            RunOnUiThread(ViewManager.EnablePrimaryAction);
            base.HandleError(error);
        }

        /// <summary>
        /// Presents a one-button alert; pressing Ok runs the given action if there is one.
        /// </summary>
        protected virtual void ShowMessage(string title, string message, Action action)
        {
            Alert alert = new Alert.Builder()
                .SetTitle(title)
                .SetMessage(message)
                .AddAction("Ok", AlertActionStyle.Default, e => action?.Invoke()).Build();

            PresentAlert(alert);
        }

        protected virtual async Task FinalAuthenticationAsync()
        {
            return;
        }

        protected virtual void NavigateToCredentialScreen()
        {
            // Each arrival on the credentials screen starts from an empty credentials object.
            accountCredentialsData = new NewAccountCredentialsData();
            RunOnUiThread(() =>
            {
                ViewManager?.NavigateToCredentialScreen();
                ViewManager?.IsBusy(false);
            });
        }

        protected virtual void NavigateToAddressScreen()
        {
            // Creates the address object that the address drop-downs and
            // AddAccountAddressDataAndNavigate write into.
            accountAddressData = new NewAccountAddressData();
            RunOnUiThread(() =>
            {
                ViewManager?.NavigateToAddressScreen();
                ViewManager?.IsBusy(false);
            });

        }

        /// <summary>
        /// Entry point from the view for opening a drop-down; types not listed here do nothing.
        /// </summary>
        public virtual void Show(DropDownType type, Action viewClosed = null)
        {
            switch (type)
            {
                case DropDownType.Countries:
                    LoadCountries(viewClosed);
                    break;
                case DropDownType.States:
                    LoadStates(viewClosed);
                    break;
                case DropDownType.Gender:
                    LoadGenderList(viewClosed);
                    break;
            }
        }

        protected virtual void LoadGenderList(Action viewClosed)
        {
            RunOnUiThread(() =>
            {
                ViewManager
                    .ShowDropDownList(
                    genderList.Select(ToItem).ToList(),
                    accountUserData.Gender == Gender.Female ? 1 : 0,
                    DropDownType.Gender,
                    viewClosed
                );

                // With no gender chosen yet, opening the list also selects Male, which matches the
                // preselected index 0.
                if (!accountUserData.Gender.HasValue)
                {
                    SelectGender(Gender.Male);
                }
            });
        }

        /// <summary>
        /// Closing the country list opens the state list straight away, so a state is picked for
        /// the newly chosen country; closing the state or gender list just hides it.
        /// </summary>
        public virtual void HideDropdown(DropDownType type)
        {
            switch (type)
            {
                case DropDownType.Countries:
                    Show(DropDownType.States, null);
                    break;
                case DropDownType.States:
                case DropDownType.Gender:
                    HideDropdown();
                    break;
                default:
                    break;
            }
        }

        protected virtual void HideDropdown()
        {
            RunOnUiThread(() => ViewManager?.HideDropDownList());
        }
        public virtual void Hide(DropDownType type)
        {
            HideDropdown();
        }

        protected virtual void LoadCountries(Action viewClosed)
        {
            Task.Run(async () => await LoadCountriesAsync(viewClosed));
        }

        /// <summary>
        /// The list is shown only when the lookup reports no exception. If no country has been
        /// chosen yet, the first entry of the list returned by the lookup is selected, because the
        /// sort in ShowDropDownForCountries reassigns only its own parameter.
        /// </summary>
        protected virtual async Task LoadCountriesAsync(Action viewClosed)
        {
            IsBusy(true);
            try
            {
                var countryPassFail = await locationLookupService.GetCountriesAsync(CacheKeyCountries, firstCountries);

                if (countryPassFail.Exception == null)
                {
                    var countryList = countryPassFail?.Data?.Select(x => new Country { Code = x.Code, Name = x.Name });
                    ShowDropDownForCountries(countryList, viewClosed);

                    if (accountAddressData.Country == null)
                    {
                        SelectCountry(countryList?.FirstOrDefault());
                    }
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            // Busy is cleared whether or not the lookup or display failed.
            IsBusy(false);
        }

        protected virtual void LoadStates(Action viewClosed)
        {
            Task.Run(async () => await LoadStatesAsync(viewClosed));
        }

        protected virtual async Task LoadStatesAsync(Action viewClosed)
        {
            IsBusy(true);
            try
            {
                // Requires a country to be set on accountAddressData; without one this throws and
                // the error is handled below.
                var stateProvincePassFail = await locationLookupService.GetStateProvinceByCountryCodeAsync(accountAddressData.Country.Code);

                var stateList = stateProvincePassFail?.Data?.Select
                    (x => new StateProvince { Code = x.Code, Name = x.Name }
                );

                ShowDropDownForStates(stateList, viewClosed);

                // When the current state is empty, for example just after SelectCountry cleared
                // it, the first state of the list is chosen.
                if (accountAddressData.State == null)
                {
                    SelectState(stateList?.FirstOrDefault());
                }
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
            IsBusy(false);
        }

        protected virtual void ShowDropDownForCountries(IEnumerable<Country> countryList, Action viewClosed)
        {
            // Puts primary-market countries first before the items are built.
            CountryLocaleUtil.SortPrimaryMarketCountries(ref countryList);
            var items = countryList?.Select(ToItem).ToList();
            // Finds the already chosen country by its display name; with no match, IndexOf gives
            // -1, and the ?? 0 only applies when the list itself is null.
            var itemInOrder = items?.FirstOrDefault(x => x.Label == accountAddressData.Country?.Name);
            var selectedItem = items?.IndexOf(itemInOrder) ?? 0;
            ShowDropDownList(items, selectedItem, DropDownType.Countries, viewClosed);
        }

        protected virtual void ShowDropDownForStates(IEnumerable<StateProvince> stateList, Action viewClosed)
        {
            var items = stateList?.Select(ToItem).ToList();
            var itemInOrder = items?.FirstOrDefault(x => x.Label == accountAddressData.State?.Name);
            var selectedItem = items?.IndexOf(itemInOrder) ?? 0;
            ShowDropDownList(items, selectedItem, DropDownType.States, viewClosed);
        }

        /// <summary>
        /// Each drop-down item carries a callback that records the pick in the shared data when it
        /// is chosen.
        /// </summary>
        protected virtual DropDownItem ToItem(Gender gender) => new StateDropDownItem(GetGenderLabel(gender), () => SelectGender(gender));

        /// <summary>
        /// Gives the display text for a gender, used both in the drop-down and in the handicap
        /// error message; any value other than Male or Female gives an empty string.
        /// </summary>
        public string GetGenderLabel(Gender gender)
        {
            switch (gender)
            {
                case Gender.Male:
                    return "Male";
                case Gender.Female:
                    return "Female";
                default:
                    return string.Empty;
            }
        }

        protected virtual DropDownItem ToItem(StateProvince state) => new StateDropDownItem(state.Name, () => SelectState(state));

        protected virtual DropDownItem ToItem(Country country) => new CountryDropDownItem(country.Name, () => SelectCountry(country));

        protected virtual void ShowDropDownList(IList<DropDownItem> items, int selectedPos, DropDownType type, Action viewClosed)
        {
            RunOnUiThread(() => ViewManager?.ShowDropDownList(items, selectedPos, type, viewClosed));
        }

        /// <summary>
        /// Stores the state, which may be null, and tells the view on the UI thread.
        /// </summary>
        protected virtual void SelectState(StateProvince state)
        {
            accountAddressData.State = state;

            RunOnUiThread(() => ViewManager?.OnStateSelected(state));
        }

        protected virtual void SelectCountry(Country country)
        {
            accountAddressData.Country = country;
            // A new country clears any state chosen for the previous one.
            SelectState(null);

            RunOnUiThread(() => ViewManager?.OnCountrySelected(country));
        }

        protected virtual void SelectGender(Gender gender)
        {
            accountUserData.Gender = gender;

            RunOnUiThread(() => ViewManager?.OnGenderSelected(gender));
        }

        protected virtual void NavigateToHome()
        {
            navigationService?.NavigateToHome();
        }

        /// <summary>
        /// A flow started from the intro screen ends on the home screen; otherwise the view closes
        /// the flow itself.
        /// </summary>
        protected virtual void CloseCreateAccountFlow()
        {
            if (ViewManager.FromIntroScreen)
            {
                NavigateToHome();
            }
            else
            {
                RunOnUiThread(ViewManager.CloseCreateAccountFlow);
            }
        }

        /// <summary>
        /// Unsubscribes from the auth events before clearing the references, because the handlers
        /// cannot be removed once authService is null.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            if (authService != null)
            {
                authService.UserCreationSuccess -= OnUserCreationSuccess;
                authService.UserCreationFail -= OnUserCreationFail;
            }
            BaseViewManager = null;
            locationLookupService = null;
            authService = null;
            navigationService = null;
            validation = null;
        }
    }
}
