/*
 * Turns an API exception into the account-form field it concerns. FaultContractUtil converts the
 * exception into a fault with an error code and message. Without a fault, the base
 * AccountValidationService decides. Otherwise the field checks run in a fixed order, and only the
 * first one that accepts the code and message adds its field. So the list holds at most one field.
 */
using Cylera.Mobile.Services.Authentication.ViewModels;
using Cylera.Mobile.Services.AuthenticationService;
using System;
using System.Collections.Generic;

namespace CyleRa.Mobile.Services.AuthenticationServiceRefit
{
    public class AccountValidationApiErrorService : AccountValidationService
    {
        public AccountValidationApiErrorService(IAuthenticationService authService)
            : base(authService) { }

        public override bool IsApiError(
            Exception error,
            out string message,
            out IList<AccountDataInput> errors)
        {
            var ex = CyleRa.Mobile.ErrorCodeConvert.Refit.ErrorCodeConvert.FaultContractUtil.ConvertException(error);
            // An error without a fault body (no API error, or one the server did not explain)
            // names no field.
            if (ex == null) return base.IsApiError(error, out message, out errors);
            var errorCode = ex.ErrorCode;
            message = ex.Message;
            // The message is lowercased once, and every field check below receives the same
            // normalized text.
            var messageToLower = message.ToLower();

            errors = new List<AccountDataInput>();

            // The else-if order sets priority: an error that both the username and the email check
            // accept reports only Username.
            if (IsUsernameApiError(errorCode, messageToLower))
            {
                errors.Add(AccountDataInput.Username);
            }
            else if (IsFirstNameApiError(errorCode, messageToLower))
            {
                errors.Add(AccountDataInput.FirstName);
            }
            else if (IsLastNameApiError(errorCode, messageToLower))
            {
                errors.Add(AccountDataInput.LastName);
            }
            else if (IsEmailAddressApiError(errorCode, messageToLower))
            {
                errors.Add(AccountDataInput.Email);
            }
            else if (IsPasswordApiError(errorCode, messageToLower))
            {
                errors.Add(AccountDataInput.Password);
            }
            else if (IsPhoneNumberApiError(errorCode, messageToLower))
            {
                errors.Add(AccountDataInput.PhoneNumber);
            }
            else if (IsAddressApiError(errorCode, messageToLower))
            {
                errors.Add(AccountDataInput.Address);
            }
            else if (IsZipCodeApiError(errorCode, messageToLower))
            {
                errors.Add(AccountDataInput.ZipCode);
            }
            else if (IsCityApiError(errorCode, messageToLower))
            {
                errors.Add(AccountDataInput.City);
            }

            // Returns false when no check matched, but message still carries the server's text for
            // the caller.
            return errors.Count > 0;
        }
    }
}
