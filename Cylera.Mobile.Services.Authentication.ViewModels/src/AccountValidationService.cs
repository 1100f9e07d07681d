using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Mobile.Models.WebFaults;
using CyleRa.Mobile.Validation.Data;
using CyleRa.Mobile.Validation.Data.Validators;

namespace Cylera.Mobile.Services.Authentication.ViewModels
{
    /// <summary>
    /// The fields of the account forms.
    /// </summary>
    public enum AccountDataInput
    {
        Username,
        FirstName,
        LastName,
        Email,
        Password,
        PhoneNumber,
        Address,
        ZipCode,
        City,
        DateOfBirth,
        OverEighteen,
        AddressCountry,
        AddressState,

        // The same fields under the names the account edit form tags its inputs with
        UserFirstName = FirstName,
        UserLastName = LastName,
        UserEmailAddress = Email,
        UserPhoneNumber = PhoneNumber,
        UserDateOfBirth = DateOfBirth,
        UserUsername = Username,
        AddressLine1 = Address,
        AddressCity = City,
        AddressPostalCode = ZipCode,
        AddressZip = ZipCode
    }

    /// <summary>
    /// Checks the account forms' fields, asks the server whether an email address or username is
    /// free and which password policies apply, and tells which field a server error is about. The
    /// server reports most field errors under one code, so the field is told apart by the name its
    /// (lowercased) message holds.
    /// </summary>
    public class AccountValidationService
    {
        public static string ErrorSeparator = "\n";
        public static string ErrorPrefix = "\u2022 ";

        public readonly IAuthenticationService authService;

        protected PersonNameValidator nameValidator = new PersonNameValidator();
        protected LegalAgeValidator legalAgeValidator = new LegalAgeValidator();
        protected PhoneNumberValidator phoneValidator = new PhoneNumberValidator();
        protected AddressValidator addressValidator = new AddressValidator();
        protected CountryValidator countryValidator = new CountryValidator();
        protected StateValidator stateValidator = new StateValidator();
        protected ZipCodeValidator zipCodeValidator = new ZipCodeValidator();
        protected CityNameValidator cityValidator = new CityNameValidator();

        public AccountValidationService(IAuthenticationService authService)
        {
            this.authService = authService;
        }

        public virtual bool IsNameValid(string name, bool isRequired = true)
        {
            return IsValid(nameValidator.ValidateValue(name, isRequired));
        }

        /// <summary>
        /// A null date of birth is checked as default(DateTime), which passes only when not
        /// required.
        /// </summary>
        public virtual bool IsDateOfBirthValid(DateTime? dateOfBirth, bool isRequired = true)
        {
            return IsValid(legalAgeValidator.ValidateValue(dateOfBirth.GetValueOrDefault(), isRequired));
        }

        public virtual bool IsPhoneNumberValid(string phoneNumber, bool isRequired = true)
        {
            return IsValid(phoneValidator.ValidateValue(phoneNumber, isRequired));
        }

        public virtual bool IsAddressValid(string addressLine, bool isRequired = true)
        {
            return IsValid(addressValidator.ValidateValue(addressLine, isRequired));
        }

        public virtual bool IsCountryValid(string countryCode, bool isRequired = true)
        {
            return IsValid(countryValidator.ValidateValue(countryCode, isRequired));
        }

        /// <summary>
        /// The code is checked against the given country, so the same code can pass for one
        /// country and fail for another.
        /// </summary>
        public virtual bool IsStateProvinceValid(string stateProvinceCode, string countryCode, bool isRequired = true)
        {
            return IsValid(stateValidator.ValidateValue(stateProvinceCode, isRequired, countryCode));
        }

        public virtual bool IsPostalCodeValid(string postalCode, string countryCode, bool isRequired = true)
        {
            return IsValid(zipCodeValidator.ValidateValue(postalCode, isRequired, countryCode));
        }

        public virtual bool IsCityValid(string city, bool isRequired = true)
        {
            return IsValid(cityValidator.ValidateValue(city, isRequired));
        }

        public virtual bool IsValid(ValidationReason reason)
        {
            return reason == ValidationReason.Valid;
        }

        /// <summary>
        /// A badly formed address fails without a message and without a server call; a well
        /// formed one fails with a message when it is already in use.
        /// </summary>
        public virtual async Task<(bool, IList<string>)> IsEmailAddressValid(string email)
        {
            bool result = false;
            IList<string> messages = new List<string>();

            if (new EmailValidator().ValidateValue(email) == ValidationReason.Valid)
            {
                var emailAddressStatus = await authService.CheckEmailStatusAsync(email);
                result = !emailAddressStatus.IsEmailInUse;
                if (!result)
                {
                    messages.Add(AuthenticationModuleResource.EmailAddressInUseError);
                }
            }

            return (result, messages);
        }

        /// <summary>
        /// The password must match every policy the server lists; the description of each one it
        /// misses is returned. A failed policy request throws.
        /// </summary>
        public virtual async Task<(bool, IList<string>)> IsPasswordValid(string password)
        {
            var response = await authService.GetPasswordPolicyRegexesAsync();
            response.ThrowException();

            var regexes = response.Result?.Select(x => x.PolicyRegularExpression).ToList();
            var descriptions = response.Result?.Select(x => x.PolicyDescription).ToList();
            var validator = new PasswordValidator();
            var valid = validator.ValidateValue(password, regexes, descriptions) == ValidationReason.Valid;

            return (valid, new List<string>(validator.ErrorMessages));
        }

        /// <summary>
        /// A badly formed username fails with the username rule; a well formed one fails when the
        /// server already knows it. A failed lookup throws.
        /// </summary>
        public virtual async Task<(bool, IList<string>)> IsUsernameValid(string username)
        {
            bool valid = false;
            IList<string> messages = new List<string>();

            if (new UsernameValidator().ValidateValue(username) == ValidationReason.Valid)
            {
                var response = await authService.CheckIfUsernameExistAsync(username);
                response.ThrowException();

                // The server answers true when the username already exists.
                valid = !response.Result;
                if (!valid)
                {
                    messages.Add(AuthenticationModuleResource.UsernameInUseError);
                }
            }
            else
            {
                messages.Add(AuthenticationModuleResource.UsernameInvalidError);
            }

            return (valid, messages);
        }

        /// <summary>
        /// Returns an empty string for fields without a message; the list overload drops them.
        /// </summary>
        public static string GetErrorMessage(AccountDataInput error)
        {
            switch (error)
            {
                case AccountDataInput.Email:
                    return AuthenticationModuleResource.InputFieldError(AuthenticationModuleResource.InputEmailAddress);
                case AccountDataInput.Password:
                    return AuthenticationModuleResource.InputFieldError(AuthenticationModuleResource.InputPassword);
                case AccountDataInput.Username:
                    return AuthenticationModuleResource.UsernameInvalidError;
                case AccountDataInput.FirstName:
                    return AuthenticationModuleResource.InputFieldError(AuthenticationModuleResource.InputFirstName);
                case AccountDataInput.LastName:
                    return AuthenticationModuleResource.InputFieldError(AuthenticationModuleResource.InputLastName);
                case AccountDataInput.PhoneNumber:
                    return AuthenticationModuleResource.InputFieldError(AuthenticationModuleResource.InputPhoneNumber);
                case AccountDataInput.DateOfBirth:
                    return AuthenticationModuleResource.InputFieldError(AuthenticationModuleResource.InputDateOfBirth);
                case AccountDataInput.OverEighteen:
                    return AuthenticationModuleResource.AgeRestrictionError;
                case AccountDataInput.Address:
                    return AuthenticationModuleResource.InputFieldError(AuthenticationModuleResource.InputAddressLine1);
                case AccountDataInput.City:
                    return AuthenticationModuleResource.InputFieldError(AuthenticationModuleResource.InputCity);
                case AccountDataInput.ZipCode:
                    return AuthenticationModuleResource.InputFieldError(AuthenticationModuleResource.InputPostalCode);
                case AccountDataInput.AddressCountry:
                    return AuthenticationModuleResource.InputFieldError(AuthenticationModuleResource.InputCountry);
                case AccountDataInput.AddressState:
                    return AuthenticationModuleResource.InputFieldError(AuthenticationModuleResource.InputStateProvince);
                default:
                    return string.Empty;
            }
        }

        public static string GetErrorDetails(IList<AccountDataInput> errors)
        {
            var messages = new List<string>();

            foreach (var error in errors ?? new List<AccountDataInput>())
            {
                var errorMessage = GetErrorMessage(error);
                if (!string.IsNullOrEmpty(errorMessage))
                    messages.Add(errorMessage);
            }

            return GetErrorDetails(messages);
        }

        /// <summary>
        /// One message a line, each behind the prefix.
        /// </summary>
        public static string GetErrorDetails(IList<string> messages)
        {
            var lines = messages ?? new List<string>();
            if (!string.IsNullOrWhiteSpace(ErrorPrefix))
                lines = lines.Select(x => ErrorPrefix + x).ToList();

            return string.Join(ErrorSeparator, lines);
        }

        /// <summary>
        /// The messages first, then the fields' messages; Trim drops the separator when either
        /// side is empty.
        /// </summary>
        public static string GetErrorDetails(IList<string> messages, IList<AccountDataInput> errors)
        {
            return (GetErrorDetails(messages) + ErrorSeparator + GetErrorDetails(errors)).Trim();
        }

        /// <summary>
        /// Without a server's error code no field can be named: the error's own message is given
        /// back and false returned.
        /// </summary>
        public virtual bool IsApiError(Exception error, out string message, out IList<AccountDataInput> errors)
        {
            message = error?.Message;
            errors = new List<AccountDataInput>();
            return false;
        }

        protected virtual bool IsUsernameApiError(ErrorCode code, string messageLower)
            => code == ErrorCode.MemberAlreadyLoggedIn && messageLower.Contains("username");

        protected virtual bool IsFirstNameApiError(ErrorCode code, string messageLower)
            => code == ErrorCode.InvalidMemberInformationNumbers && messageLower.Contains("first name");

        protected virtual bool IsLastNameApiError(ErrorCode code, string messageLower)
            => code == ErrorCode.InvalidMemberInformationNumbers && messageLower.Contains("last name");

        protected virtual bool IsEmailAddressApiError(ErrorCode code, string messageLower)
            => code == ErrorCode.InvalidMemberInformationNumbers && messageLower.Contains("email");

        protected virtual bool IsPasswordApiError(ErrorCode code, string messageLower)
            => code == ErrorCode.InvalidMemberInformationNumbers && messageLower.Contains("password");

        protected virtual bool IsPhoneNumberApiError(ErrorCode code, string messageLower)
            => code == ErrorCode.InvalidMemberInformationNumbers && messageLower.Contains("phone number");

        protected virtual bool IsAddressApiError(ErrorCode code, string messageLower)
            => code == ErrorCode.InvalidMemberInformationNumbers && messageLower.Contains("address");

        protected virtual bool IsZipCodeApiError(ErrorCode code, string messageLower)
            => code == ErrorCode.InvalidZipCode
               || (code == ErrorCode.InvalidMemberInformationNumbers && messageLower.Contains("postal code"));

        protected virtual bool IsCityApiError(ErrorCode code, string messageLower)
            => code == ErrorCode.CityCodeIsNull
               || (code == ErrorCode.InvalidMemberInformationNumbers && messageLower.Contains("city"));
    }
}
