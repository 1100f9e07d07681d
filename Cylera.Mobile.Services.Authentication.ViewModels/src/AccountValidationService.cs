using System;
using System.Collections.Generic;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Mobile.Models.WebFaults;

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
        City
    }

    /// <summary>
    /// Tells which account form field a server error is about. The server reports most field
    /// errors under one code, so the field is told apart by the name its (lowercased) message holds.
    /// </summary>
    public class AccountValidationService
    {
        protected readonly IAuthenticationService authService;

        public AccountValidationService(IAuthenticationService authService)
        {
            this.authService = authService;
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
