/*
 * Extends the base create-account error check so that API faults naming a specific sign-up field
 * are reported to the presenter as invalid input instead of being logged. IsApiError defers to the
 * base class first. Only when the base rejects the exception does it convert it to a fault
 * contract and test the lowercased message against the field checks in a fixed order. It then
 * either reports the matched field with the fault's original message, or logs the exception. The
 * per-field checks are virtual, so subclasses can change how each field is matched.
 */
using CyleRa.Checkout.Service.Manager.TeeTimeCheckout;
using CyleRa.Mobile.ErrorCodeConvert.Refit;
using ErrorCodeConvert = CyleRa.Mobile.ErrorCodeConvert.Refit.ErrorCodeConvert;
using CyleRa.Mobile.GeoData.Service;
using CyleRa.Mobile.Models.WebFaults;
using Cylera.Mobile.Services.AuthenticationService;
using System;

namespace CyleRa.Checkout.Service.Refit
{
    public class ApiErrorSidecartCreateAccountService : SidecartCreateAccountService
    {
        public ApiErrorSidecartCreateAccountService(ILocationLookupService locationLookupService, IAuthenticationService authenticationService)
            : base(locationLookupService, authenticationService)
        {
        }

        /// <summary>
        /// Returns true when the exception was handled, either by the base class or by mapping it
        /// to a field; the first matching check wins. For example, MissingRequiredField with "Last
        /// name and email required" maps to Name, because the name check runs before the email
        /// check.
        /// </summary>
        protected override bool IsApiError(Exception exception)
        {
            var result = base.IsApiError(exception);
            if (!result)
            {
                var createAccountInput = CreateAccountInput.None;
                var faultContract = ErrorCodeConvert.FaultContractUtil.ConvertException(exception);
                if (faultContract != null)
                {
                    var errorCode = faultContract.ErrorCode;
                    // Lowercased once so that every field check matches its phrases without regard
                    // to case.
                    var messageLower = faultContract.Message.ToLower();
                    if (IsNameApiError(errorCode, messageLower))
                        createAccountInput = CreateAccountInput.Name;
                    else if (IsEmailAddressApiError(errorCode, messageLower))
                        createAccountInput = CreateAccountInput.EmailAddress;
                    else if (IsPasswordApiError(errorCode, messageLower))
                        createAccountInput = CreateAccountInput.Password;
                    else if (IsPhoneNumberApiError(errorCode, messageLower))
                        createAccountInput = CreateAccountInput.PhoneNumber;
                    else if (IsZipCodeApiError(errorCode, messageLower))
                        createAccountInput = CreateAccountInput.ZipCode;
                }

                // No field matched, or there was no fault contract: the exception is logged and
                // result stays false.
                if (createAccountInput == CreateAccountInput.None)
                {
                    TeeTimeCheckoutExceptionUtil.LogException?.Invoke(exception);
                }
                else
                {
                    // The presenter gets the fault's original message, not the lowercased one, and
                    // result becomes true even when no presenter is set.
                    Presenter?.OnInvalidInput(createAccountInput, faultContract.Message);
                    result = true;
                }
            }
            return result;
        }

        protected virtual bool IsNameApiError(ErrorCode code, string messageLower)
        {
            return code == ErrorCode.MissingRequiredField && (messageLower.Contains("first name") || messageLower.Contains("last name"));
        }

        protected virtual bool IsEmailAddressApiError(ErrorCode code, string messageLower)
        {
            return code == ErrorCode.MissingRequiredField && messageLower.Contains("email");
        }

        protected virtual bool IsPasswordApiError(ErrorCode code, string messageLower)
        {
            return code == ErrorCode.MissingRequiredField && messageLower.Contains("password");
        }

        protected virtual bool IsPhoneNumberApiError(ErrorCode code, string messageLower)
        {
            return code == ErrorCode.MissingRequiredField && messageLower.Contains("phone number");
        }

        protected virtual bool IsZipCodeApiError(ErrorCode code, string messageLower)
        {
            // InvalidZipCode counts as a zip error whatever the message says; MissingRequiredField
            // needs the words "postal code".
            return code == ErrorCode.InvalidZipCode || (code == ErrorCode.MissingRequiredField && messageLower.Contains("postal code"));
        }
    }
}
