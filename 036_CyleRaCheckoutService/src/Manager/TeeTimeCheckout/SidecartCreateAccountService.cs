/*
 * Backs an account-creation form: it loads countries and states through the location lookup
 * service, validates the entered fields, builds a UserProfile and asks the authentication service
 * to create the user, reporting every outcome to Presenter. The public entry points start work
 * with Task.Run and return immediately. Three flags record which operation is in flight for
 * IsLoading, and Presenter.UpdateLoadingInputUi is called whenever a flag changes. The outcome of
 * a creation reaches the presenter both from the end of the awaited creation path and from
 * authentication-service events subscribed in the constructor. Dispose removes those
 * subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Checkout.Service.Presenter;
using Cylera.Mobile.Services.Authentication.Models;
using CyleRa.Mobile.GeoData.Service;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Checkout.VIP;
using CyleRa.Mobile.GeoData.Service.Model;
using CyleRa.Mobile.GeoData.Model;

namespace CyleRa.Checkout.Service.Manager.TeeTimeCheckout
{
    public class SidecartCreateAccountService: IDisposable
    {
        #region - Properties -

        /// <summary>
        /// Every call goes through ?., so when no presenter is set, results and errors are dropped
        /// without notice.
        /// </summary>
        public ISidecartCreateAccountPresenter Presenter { get; set; }

        private readonly ILocationLookupService _locationLookupService;
        private readonly IAuthenticationService _authenticationService;

        /// <summary>
        /// Each flag is set true at the start of its async operation and false before the presenter
        /// is told the outcome. IsLoading reads them.
        /// </summary>
        private bool isQueryingCountries = false;
        private bool isQueryingStates = false;
        private bool isCreatingAccount = false;

        #endregion

        #region - Constructor -

        public SidecartCreateAccountService(ILocationLookupService locationLookupService, IAuthenticationService authenticationService)
        {
            _locationLookupService = locationLookupService;
            _authenticationService = authenticationService;

            // With this subscription, CheckAccountCreated can be reached from the success event
            // and also from the end of CreateAccountAsync.
            _authenticationService.UserCreationSuccess += UserCreationSuccess;
            _authenticationService.UserCreationFail += OnUserCreationFail;
        }

        #endregion

        #region - Dispose -

        public void Dispose()
        {
            // Until this runs, the authentication service holds this instance through the two
            // handlers.
            _authenticationService.UserCreationSuccess -= UserCreationSuccess;
            _authenticationService.UserCreationFail -= OnUserCreationFail;
        }

        #endregion

        #region - Data Helpers -

        /// <summary>
        /// A single hint entry with an empty code. QueryStatesAsync substitutes it when a country
        /// has no states, so the picker shows the hint instead of an empty list.
        /// </summary>
        public static IList<StateProvince> EmptyStateProvincesData = new List<StateProvince>{
            new StateProvince
            {
                StateProvinceCode = "",
                StateProvinceName = SidecartCreateAccountResource.NoStatesHint
            }
        };

        public static string DefaultCountryCode = "us";
        /// <summary>
        /// Two spaces: the value is non-empty, yet it reads as blank. It is used for profile fields
        /// that the form does not collect.
        /// </summary>
        public static string EmptyProfileValueWorkaround = "  ";

        /// <summary>
        /// Returns the index of the first country whose Code matches case-insensitively, or -1 when
        /// none matches or the list is null. A null or blank code falls back to DefaultCountryCode,
        /// so for [CA, US] and "" the method returns 1.
        /// </summary>
        public static int GetCountryCodeIndex(IList<Country> countries, string countryCode)
        {
            if(string.IsNullOrWhiteSpace(countryCode))
            {
                countryCode = DefaultCountryCode;
            }

            countryCode = countryCode.ToLower();
            int countryIndex = -1;
            for (int i = 0; i < (countries?.Count ?? 0); i++)
            {
                if (countryCode == countries[i].Code.ToLower())
                {
                    countryIndex = i;
                    break;
                }
            }
            return countryIndex;
        }

        public static int GetStateCodeIndex(IList<StateProvince> states, string stateCode)
        {
            // There is no default here. A null code is compared as null and never equals a
            // lowercased Code, so it gives -1. An empty code does match the placeholder entry in
            // EmptyStateProvincesData, giving 0.
            stateCode = stateCode?.ToLower();
            
            int stateIndex = -1;
            for (int i = 0; i < (states?.Count ?? 0); i++)
            {
                if (stateCode == states[i].Code.ToLower())
                {
                    stateIndex = i;
                    break;
                }
            }
            
            return stateIndex;
        }

        #endregion

        #region - Methods -

        public bool IsLoading()
        {
            // True while countries, states or account creation are in progress.
            return (isQueryingCountries || isQueryingStates) || IsCreatingAccount();
        }
        public bool IsCreatingAccount()
        {
            return isCreatingAccount;
        }

        // countries
        public void QueryCountries()
        {
            // Fire-and-forget. Countries arrive later through Presenter.OnCountryData, or an error
            // through Presenter.OnException.
            Task.Run(QueryCountriesAsync);
        }

        protected virtual async Task QueryCountriesAsync()
        {
            IList<Country> countries = null;
            isQueryingCountries = true;
            Presenter?.UpdateLoadingInputUi();

            Exception exception;
            try
            {
                // The countries passed as the second and third arguments come from VipConfig, and
                // they are copied into new lists for the call.
                CountryPassFail result = await _locationLookupService.GetCountriesAsync(
                    "vip",
                    new List<string>(VipConfig.FirstCountries),
                    new List<string>(VipConfig.SupportedCountries)
                );
                // The service can report failure in result.Exception without throwing. Both paths
                // end in the same local variable.
                exception = result.Exception;
                countries = result.Data;
            }
            catch (Exception e)
            {
                exception = e;
            }

            // The flag is cleared before the presenter is notified, so the loading UI update sees
            // the query as finished.
            isQueryingCountries = false;
            Presenter?.UpdateLoadingInputUi();
            // A null or empty list counts as failure even with no exception. In that case a bare
            // Exception is sent so the presenter always receives one.
            if (countries?.Count > 0)
            {
                Presenter?.OnCountryData(countries);
            }
            else
            {
                Presenter?.OnException(exception ?? new Exception());
            }
        }

        // states
        public void QueryStates(string countryCode)
        {
            Task.Run(() => QueryStatesAsync(countryCode));
        }

        protected virtual async Task QueryStatesAsync(string countryCode)
        {
            // Starts as an empty list, so a thrown lookup still leaves a non-null value, though it
            // is not passed on.
            IList<StateProvince> states = new List<StateProvince>();
            isQueryingStates = true;
            Presenter?.UpdateLoadingInputUi();

            Exception exception;
            try
            {
                StateProvincePassFail result = await _locationLookupService.GetStateProvinceByCountryCodeAsync(countryCode);
                exception = result.Exception;
                states = result.Data;

                // An empty result is replaced by the hint placeholder rather than treated as an
                // error.
                if ((states?.Count ?? 0) == 0)
                    states = EmptyStateProvincesData;
            }
            catch (Exception e)
            {
                exception = e;
            }

            isQueryingStates = false;
            Presenter?.UpdateLoadingInputUi();
            // An exception takes priority over data. A failed result is reported as an error even
            // if it also carried states.
            if (exception != null)
            {
                Presenter?.OnException(exception);
            }
            else
            {
                Presenter?.OnStateData(countryCode, states);
            }
        }

        // create account

        public void CreateAccount(
            string name, string email, string password, string phone,
            string streetAddress, string postalCode,
            string stateCode, string countryCode, bool isOfLegalAge)
        {
            Task.Run(() => CreateAccountAsync(name, email, password, phone, streetAddress, postalCode, stateCode, countryCode, isOfLegalAge));
        }

        protected virtual Task ValidateInformationAsync(
            string name, string email, string password, string phone,
            string streetAddress, string postalCode,
            string stateCode, string countryCode, bool isOfLegalAge)
        {
            // Fields are checked in a fixed order, and only the first problem is reported. For
            // example, a blank name and a blank email yield only the Name error. The state code is
            // not checked here; ValidateStateProvince handles it.
            CreateAccountInput field = CreateAccountInput.None;
            string message = string.Empty;
            if(string.IsNullOrWhiteSpace(name))
            {
                field = CreateAccountInput.Name;
                message = SidecartCreateAccountResource.ErrorNameRequired;
            }
            else if(string.IsNullOrWhiteSpace(email))
            {
                field = CreateAccountInput.Email;
                message = SidecartCreateAccountResource.ErrorEmailRequired;
            }
            else if(string.IsNullOrWhiteSpace(password))
            {
                field = CreateAccountInput.Password;
                message = SidecartCreateAccountResource.ErrorPasswordRequired;
            }
            else if(string.IsNullOrWhiteSpace(phone))
            {
                field = CreateAccountInput.Phone;
                message = SidecartCreateAccountResource.ErrorPhoneRequired;
            }
            else if(string.IsNullOrWhiteSpace(streetAddress))
            {
                field = CreateAccountInput.StreetAddress;
                message = SidecartCreateAccountResource.ErrorStreetAddressRequired;
            }
            else if(string.IsNullOrWhiteSpace(postalCode))
            {
                field = CreateAccountInput.PostalCode;
                message = SidecartCreateAccountResource.ErrorPostalCodeRequired;
            }
            else if(string.IsNullOrWhiteSpace(countryCode))
            {
                field = CreateAccountInput.Country;
                message = SidecartCreateAccountResource.ErrorCountryRequired;
            }
            else if(!isOfLegalAge)
            {
                field = CreateAccountInput.Age;
                message = SidecartCreateAccountResource.ErrorAcknowledgeAge;
            }

            // The exception carries the field, and OnException routes it to
            // Presenter.OnInvalidInput.
            if(field != CreateAccountInput.None || !string.IsNullOrWhiteSpace(message))
            {
                throw new InvalidInputException(field, message);
            }

            // All checks are synchronous, so success returns an already-completed task.
            return Task.FromResult(0);
        }


        /// <summary>
        /// Fetches the country's states again. If any exist, the trimmed code must match one of
        /// them case-insensitively, otherwise a State input error is thrown. A country with no
        /// states turns the code into an empty string. On a match the code is returned untrimmed,
        /// so "ca " for a list containing "CA" passes, and the caller trims it.
        /// </summary>
        protected virtual async Task<string> ValidateStateProvince(string countryCode, string stateProviceCode)
        {
            var result = await _locationLookupService.GetStateProvinceByCountryCodeAsync(countryCode);
            // A failure reported by the service is rethrown, so CreateAccountAsync captures it
            // like any other error.
            if (result.Exception != null) {
                throw result.Exception;
            }

            var states = result.Data;
            if(states?.Count > 0)
            {
                string spLower = (stateProviceCode ?? string.Empty).Trim().ToLower();

                if (!states.Select(s => s.Code.ToLower()).Contains(spLower))
                {
                    throw new InvalidInputException(CreateAccountInput.State, SidecartCreateAccountResource.ErrorStateProvinceRequired);
                }
            }
            else
            {
                // The placeholder list is not used here, because this path reads the raw service
                // data.
                stateProviceCode = string.Empty;
            }

            return stateProviceCode;
        }

        protected virtual async Task CreateAccountAsync(
            string name, string email, string password, string phone,
            string streetAddress, string postalCode,
            string stateCode, string countryCode, bool isOfLegalAge)
        {
            Exception exception = null;
            // The order is: validate fields, check the state against the country, build the
            // profile with placeholder last name and city, then create the user. The first failure
            // skips the remaining steps.
            isCreatingAccount = true;
            Presenter?.UpdateLoadingInputUi();

            try
            {
                // Field validation runs first, so missing input is reported before any network
                // request.
                await ValidateInformationAsync(name, email, password, phone,
                    streetAddress, postalCode,
                    stateCode, countryCode, isOfLegalAge);

                // validate state province based on given country code
                stateCode = await ValidateStateProvince(countryCode, stateCode);

                // create user profile object
                UserProfile profile = new UserProfile
                {
                    FirstName = name.Trim(),
                    LastName = EmptyProfileValueWorkaround,     // last name will be optional but empty values are not supported
                    PhoneNumber = phone.Trim(),
                    Address = new UserProfileAddress
                    {
                        Line1 = streetAddress.Trim(),
                        PostalCode = postalCode.Trim(),
                        City = EmptyProfileValueWorkaround,     // city will be optional but empty values are not supported
                        StateProvinceCode = stateCode.Trim(),
                        Country = countryCode
                    }
                };

                // create account
                await CreateAccountAsync(email, password, profile);
            }
            catch (Exception e)
            {
                // Validation, lookup and creation failures all end here and are routed through
                // OnException after the loading flag is cleared.
                exception = e;
            }

            isCreatingAccount = false;
            Presenter?.UpdateLoadingInputUi();
            if (exception != null)
            {
                OnException(exception);
            }
            else
            {
                // Success is confirmed by checking authentication rather than by the call
                // finishing without error.
                CheckAccountCreated();
            }
        }

        /// <summary>
        /// An InvalidInputException goes to OnInvalidInput with its field. Any other exception
        /// reaches OnException unless IsApiError claims it.
        /// </summary>
        protected virtual void OnException(Exception exception)
        {
            if (exception is InvalidInputException)
            {
                InvalidInputException e = exception as InvalidInputException;
                Presenter?.OnInvalidInput(e.Field, e.Message);
            }
            else if (!IsApiError(exception))
            {
                Presenter?.OnException(exception);
            }
        }

        protected virtual bool IsApiError(Exception exception)
        {
            // The base version never claims an exception, so every non-input error reaches the
            // presenter. An override that returns true suppresses that exception here.
            return false;
        }

        protected virtual async Task CreateAccountAsync(string email, string password, UserProfile profile)
        {
            // The fourth argument is passed as null.
            await _authenticationService.CreateUserAsync(
                email, password, profile, null
            );
        }

        protected virtual void CheckAccountCreated()
        {
            // Runs on a thread-pool thread. The presenter hears OnAccountCreated only if the user
            // is authenticated; otherwise a generic "Account not created" error goes through the
            // usual routing.
            Task.Run(async () => {
               if (await _authenticationService.IsAuthenticated()) Presenter?.OnAccountCreated(); 
               else OnException(new Exception("Account not created"));
           });
        }

        #endregion

        #region - Authetication Listeners -

        protected virtual void UserCreationSuccess(object sender, EventArgs args)
        {
            CheckAccountCreated();
        }
        
        /// <summary>
        /// Failures raised by the authentication service follow the same routing as errors caught
        /// in CreateAccountAsync.
        /// </summary>
        protected virtual void OnUserCreationFail(object sender, CreateUserErrorEventArgs args)
        {
            OnException(args.Exception);
        }

        #endregion
    }

    /// <summary>
    /// Carries which form field failed, so the presenter can mark that input alongside the message.
    /// </summary>
    internal class InvalidInputException : Exception
    {
        public readonly CreateAccountInput Field;
        public InvalidInputException(CreateAccountInput field, string message): base(message)
        {
            Field = field;
        }
    }
}
