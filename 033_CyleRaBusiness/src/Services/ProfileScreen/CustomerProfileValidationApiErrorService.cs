/*
 * Customer-profile validator that turns a server fault into at most one flagged profile field. It
 * also relaxes the address, city, postal code, state and country checks so blank values pass. A
 * view model can call IsApiError after a failed save to learn which field to highlight and what
 * message to show.
 */
using System;
using System.Collections.Generic;

using CyleRa.Mobile.ErrorCodeConvert.Refit.ErrorCodeConvert;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Social.Services;
using CyleRa.Social.ViewModels.ProfileScreen;

namespace CyleRa.Business.Services.ProfileScreen
{
    public class CustomerProfileValidationApiErrorService : CustomerProfileValidationService
    {
        public CustomerProfileValidationApiErrorService(IObscenityFilterService obscenityFilter, IAuthenticationService authService) : base(authService, obscenityFilter)
        {
        }

        public override bool IsApiError(Exception error, out string message, out IList<UserProfileField> errors)
        {
            // The fault's code and message drive all the inherited Is*ApiError checks below; the
            // message is lowercased once so those checks get the same text.
            var faultContract = FaultContractUtil.ConvertException(error);
            var errorCode = faultContract.ErrorCode;
            message = faultContract.Message;
            string lowerMessage = message.ToLower();

            errors = new List<UserProfileField>();
            // The else-if chain stops at the first match, so a fault that fits several fields
            // flags only the earliest one in this order. For example, a username fault never also
            // flags the password. A fault matching none of them leaves the list empty.
            if (IsUsernameApiError(errorCode, lowerMessage))
            {
                errors.Add(UserProfileField.Username);
            }
            else if (IsFirstNameApiError(errorCode, lowerMessage))
            {
                errors.Add(UserProfileField.FirstName);
            }
            else if (IsLastNameApiError(errorCode, lowerMessage))
            {
                errors.Add(UserProfileField.LastName);
            }
            else if (IsEmailAddressApiError(errorCode, lowerMessage))
            {
                errors.Add(UserProfileField.EmailAddress);
            }
            else if (IsPasswordApiError(errorCode, lowerMessage))
            {
                errors.Add(UserProfileField.Password);
            }
            else if (IsPhoneNumberApiError(errorCode, lowerMessage))
            {
                errors.Add(UserProfileField.PhoneNumber);
            }
            else if (IsAddressApiError(errorCode, lowerMessage))
            {
                errors.Add(UserProfileField.AddressLine1);
            }
            else if (IsCityApiError(errorCode, lowerMessage))
            {
                errors.Add(UserProfileField.City);
            }
            else if (IsZipCodeApiError(errorCode, lowerMessage))
            {
                errors.Add(UserProfileField.PostalCode);
            }

            // The result is true only when a field was matched; message is set either way.
            return errors.Count > 0;
        }

        public override bool IsStateProvinceValid(string stateProvinceCode, string countryCode, bool isRequired = true)
        {
            // Blank or whitespace input short-circuits to valid before the base rules run, even
            // when isRequired is true. For example, "  " returns true, while "X" is still checked
            // by the base. The four overrides below follow the same pattern.
            return string.IsNullOrWhiteSpace(stateProvinceCode) || base.IsStateProvinceValid(stateProvinceCode, countryCode, isRequired);
        }

        public override bool IsCityValid(string city, bool isRequired = true)
        {
            return string.IsNullOrWhiteSpace(city) || base.IsCityValid(city, isRequired);
        }

        public override bool IsPostalCodeValid(string postalCode, string countryCode, bool isRequired = true)
        {
            return string.IsNullOrWhiteSpace(postalCode) || base.IsPostalCodeValid(postalCode, countryCode, isRequired);
        }

        public override bool IsAddressValid(string addressLine, bool isRequired = true)
        {
            return string.IsNullOrWhiteSpace(addressLine) || base.IsAddressValid(addressLine, isRequired);
        }

        public override bool IsCountryValid(string countryCode, bool isRequired = true)
        {
            return string.IsNullOrWhiteSpace(countryCode) || base.IsCountryValid(countryCode, isRequired);
        }
    }
}
