using CyleRa.Mobile.Models.WebFaults;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Authentication.Models;
using CyleRa.Mobile.Validation.Data;
using CyleRa.Mobile.Validation.Data.Validators;
using CyleRa.Social.Services;
using CyleRa.Social.ViewModels.ProfileScreen.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CyleRa.Social.ViewModels.ProfileScreen
{
    /// <summary>
    /// This service validates customer profiles.
    /// </summary>
    public class CustomerProfileValidationService : BaseProfileValidationService
    {
        public readonly IAuthenticationService authenticationService;

        protected PersonNameValidator nameValidator = new PersonNameValidator();

        protected LegalAgeValidator legalAgeValidator = new LegalAgeValidator();

        protected PhoneNumberValidator phoneValidator = new PhoneNumberValidator();

        protected AddressValidator addressValidator = new AddressValidator();

        protected CountryValidator countryValidator = new CountryValidator();

        protected StateValidator stateValidator = new StateValidator();

        protected ZipCodeValidator zipCodeValidator = new ZipCodeValidator();
        
        protected CityNameValidator cityValidator = new CityNameValidator();

        /// <summary>
        /// The constructor of the CustomerProfileValidationService instance.
        /// </summary>
        /// <param name="authenticationService">The authentication service.</param>
        /// <param name="obscenityFilter">The obscenity filter service.</param>
        public CustomerProfileValidationService(
            IAuthenticationService authenticationService, 
            IObscenityFilterService obscenityFilter
        ) : base(obscenityFilter)
        {
            // The service cannot check email, password policy or username availability without it,
            // so a null is rejected at construction rather than on first use.
            this.authenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
        }

        /// <summary>
        /// Checks if the name is valid.
        /// </summary>
        /// <param name="name">The name to check.</param>
        /// <param name="isRequired">Indicate if the name parameter is required.</param>
        /// <returns>True if the name is valid, otherwsie false.</returns>
        public virtual bool IsNameValid(string name, bool isRequired = true)
        {
            return IsValid(nameValidator.ValidateValue(name, isRequired));
        }

        /// <summary>
        /// Checks if the date of birth is valid.
        /// </summary>
        /// <param name="dateOfBirth">The date of birth to check.</param>
        /// <param name="isRequired">Indicate if the date of birth parameter is required.</param>
        /// <returns>True if the date of birth is valid, otherwsie false.</returns>
        public virtual bool IsDateOfBirthValid(DateTime? dateOfBirth, bool isRequired = true)
        {
            // A null date of birth becomes default(DateTime) before reaching the validator, so the
            // validator never sees null; whether that value passes depends on isRequired and the
            // validator's own rules.
            return IsValid(legalAgeValidator.ValidateValue(dateOfBirth.GetValueOrDefault(), isRequired));
        }

        /// <summary>
        /// Checks if the phone number is valid.
        /// </summary>
        /// <param name="phoneNumber">The phone number to check.</param>
        /// <param name="isRequired">Indicate if the phone number parameter is required.</param>
        /// <returns>True if the phone number is valid, otherwsie false.</returns>
        public virtual bool IsPhoneNumberValid(string phoneNumber, bool isRequired = true)
        {
            return IsValid(phoneValidator.ValidateValue(phoneNumber, isRequired));
        }

        /// <summary>
        /// Checks if the address line is valid.
        /// </summary>
        /// <param name="addressLine">The address line to check.</param>
        /// <param name="isRequired">Indicate if the address line parameter is required.</param>
        /// <returns>True if the address line is valid, otherwsie false.</returns>
        public virtual bool IsAddressValid(string addressLine, bool isRequired = true)
        {
            return IsValid(addressValidator.ValidateValue(addressLine, isRequired));
        }

        /// <summary>
        /// Checks if the country code is valid.
        /// </summary>
        /// <param name="countryCode">The country code to check.</param>
        /// <param name="isRequired">Indicate if the country code parameter is required.</param>
        /// <returns>True if the country code is valid, otherwsie false.</returns>
        public virtual bool IsCountryValid(string countryCode, bool isRequired = true)
        {
            return IsValid(countryValidator.ValidateValue(countryCode, isRequired));
        }

        /// <summary>
        /// Checks if the state/province code is valid.
        /// </summary>
        /// <param name="stateProvinceCode">The state/province code to check.</param>
        /// <param name="isRequired">Indicate if the state/province code parameter is required.</param>
        /// <returns>True if the state/province code is valid, otherwsie false.</returns>
        public virtual bool IsStateProvinceValid(string stateProvinceCode, string countryCode, bool isRequired = true)
        {
            // The state/province code is checked against the given country, so the same code can
            // pass for one country and fail for another.
            return IsValid(stateValidator.ValidateValue(stateProvinceCode, isRequired, countryCode));
        }

        /// <summary>
        /// Checks if the postal code is valid.
        /// </summary>
        /// <param name="postalCode">The postal code to check.</param>
        /// <param name="isRequired">Indicate if the postal code parameter is required.</param>
        /// <returns>True if the postal code is valid, otherwsie false.</returns>
        public virtual bool IsPostalCodeValid(string postalCode, string countryCode, bool isRequired = true)
        {
            // The postal code format is checked against the given country code, so changing the
            // country can change the result for an unchanged postal code.
            return IsValid(zipCodeValidator.ValidateValue(postalCode, isRequired, countryCode));
        }

        /// <summary>
        /// Checks if the city is valid.
        /// </summary>
        /// <param name="city">The city to check.</param>
        /// <param name="isRequired">Indicate if the city parameter is required.</param>
        /// <returns>True if the city is valid, otherwsie false.</returns>
        public virtual bool IsCityValid(string city, bool isRequired = true)
        {
            return IsValid(cityValidator.ValidateValue(city, isRequired));
        }

        /// <summary>
        /// Checks if the reason is Valid (which is 0).
        /// </summary>
        /// <param name="reason">The reason enum to check.</param>
        /// <returns>True if the reason is valid, otherwise false.</returns>
        public virtual bool IsValid(ValidationReason reason)
        {
            // Only ValidationReason.Valid counts as valid; every other reason, including any added
            // later, is treated as a failure.
            return reason == ValidationReason.Valid;
        }

        /// <summary>
        /// Checks if the email address is valid.
        /// </summary>
        /// <param name="email">The email address to check.</param>
        /// <returns>True if the email address is valid, otherwsie false.</returns>
        public virtual async Task<(bool, IList<string>)> IsEmailAddressValid(string email)
        {
            bool result = false;
            IList<string> messages = new List<string>();

            var validator = new EmailValidator();
            var validation = validator.ValidateValue(email);
            
            // A badly formed email returns false with an empty message list and makes no server
            // call, so callers must not rely on a message being present for every failure.
            if (validation == ValidationReason.Valid)
            {
                // Availability is asked of the server only after the local format check passes,
                // which avoids a round trip for input that would fail anyway.
                var emailAddressStatus = await authenticationService.CheckEmailStatusAsync(email);
                result = !emailAddressStatus.IsEmailInUse;
                if (!result)
                {
                    messages.Add(Util.Resource.EmailAddressInUseError);
                }
            }

            return (result, messages);
        }

        /// <summary>
        /// Checks if the password is valid.
        /// </summary>
        /// <param name="password">The password to check.</param>
        /// <returns>True if the password is valid, otherwsie false.</returns>
        public virtual async Task<(bool, IList<string>)> IsPasswordValid(string password)
        {
            bool valid = false;
            List<string> messages = new List<string>();

            // first get the latest policy regexes
            var response = await authenticationService.GetPasswordPolicyRegexesAsync();
            
            // A failed policy request throws instead of returning false, so the caller sees a
            // server problem rather than a password the user must change.
            if (!response.Success)
            {
                throw new HandledApiException(response.StatusCode, response.Error);
            }

            // Next we'll create our validator
            var regexes = response.Result?.Select(x => x.PolicyRegularExpression).ToList();
            // Regexes and descriptions are taken from the same result in the same order, so the
            // description at index N belongs to the regex at index N; if the result is null, both
            // lists are null.
            var descriptions = response.Result?.Select(x => x.PolicyDescription).ToList();
            var validator = new PasswordValidator();
            var reason = validator.ValidateValue(password, regexes, descriptions);

            if (reason != ValidationReason.Valid)
            {
                // Every message the validator collected is returned, so the user sees all unmet
                // policy rules at once rather than only the first.
                foreach (var error in validator.ErrorMessages)
                {
                    messages.Add(error);
                }
            }
            else
            {
                valid = true;
            }

            return (valid, messages);
        }

        /// <summary>
        /// Checks if the username is valid.
        /// </summary>
        /// <param name="username">The username to check.</param>
        /// <returns>True if the username is valid, otherwsie false.</returns>
        public virtual async Task<(bool, IList<string>)> IsUsernameValid(string username)
        {
            bool valid = false;
            IList<string> messages = new List<string>();

            // validate the username
            var validator = new UsernameValidator();
            var validation = validator.ValidateValue(username);
            
            // A username that fails the local format check returns false with no message and skips
            // both the obscenity filter and the server lookup.
            if (validation == ValidationReason.Valid)
            {
                // check profanity
                (bool profanityValid, int profanityPoints) = await CheckObscenityFilter(username);

                // The obscenity check runs before the existence lookup, so a rejected word never
                // reaches the server; the points value is not used here.
                if (!profanityValid)
                {
                    messages.Add(Resource.UsernameWordingError);
                }
                else
                {
                    var response = await authenticationService.CheckIfUsernameExistAsync(username);

                    if (!response.Success)
                    {
                        throw new HandledApiException(response.StatusCode, response.Error);
                    }

                    // The server result is true when the username already exists, so the name is
                    // valid only when the result is false.
                    valid = !response.Result;
                    if (!valid)
                    {
                        messages.Add(Resource.UsernameInUseError);
                    }
                }
            }

            return (valid, messages);
        }

        protected virtual bool IsUsernameApiError(ErrorCode code, string messageLower)
        {
            // The message is matched by substring, so callers must pass it already lowercased and
            // the resource text must appear in it as written.
            return code == ErrorCode.MemberAlreadyLoggedIn && 
                messageLower.Contains(Resource.InputUsername);
        }

        protected virtual bool IsFirstNameApiError(ErrorCode code, string messageLower)
        {
            // The server reports several field errors under the same code, so the field is told
            // apart by which input name appears in the message.
            return code == ErrorCode.InvalidMemberInformationNumbers &&
                messageLower.Contains(Resource.InputFirstName);
        }

        protected virtual bool IsLastNameApiError(ErrorCode code, string messageLower)
        {
            return code == ErrorCode.InvalidMemberInformationNumbers &&
                messageLower.Contains(Resource.InputLastName);
        }

        protected virtual bool IsEmailAddressApiError(ErrorCode code, string messageLower)
        {
            return code == ErrorCode.InvalidMemberInformationNumbers &&
                messageLower.Contains(Resource.InputEmail);
        }

        protected virtual bool IsPasswordApiError(ErrorCode code, string messageLower)
        {
            return code == ErrorCode.InvalidMemberInformationNumbers &&
                messageLower.Contains(Resource.InputPassword);
        }

        protected virtual bool IsPhoneNumberApiError(ErrorCode code, string messageLower)
        {
            return code == ErrorCode.InvalidMemberInformationNumbers && 
                messageLower.Contains(Resource.InputPhoneNumber);
        }

        protected virtual bool IsAddressApiError(ErrorCode code, string messageLower)
        {
            return code == ErrorCode.InvalidMemberInformationNumbers && 
                messageLower.Contains(Resource.InputAddressLine1);
        }

        protected virtual bool IsCityApiError(ErrorCode code, string messageLower)
        {
            // A null city code maps to the city field whatever the message says.
            return code == ErrorCode.CityCodeIsNull || 
                (code == ErrorCode.InvalidMemberInformationNumbers && messageLower.Contains(Resource.InputCity));
        }

        protected virtual bool IsZipCodeApiError(ErrorCode code, string messageLower)
        {
            // Code 128 maps to the postal code field whatever the message says.
            return code == ErrorCode.InvalidZipCode || 
                (code == ErrorCode.InvalidMemberInformationNumbers && messageLower.Contains(Resource.InputPostalCode));
        }
    }
}
