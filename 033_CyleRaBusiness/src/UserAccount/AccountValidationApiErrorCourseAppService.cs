/*
 * Relaxes the inherited address validation so that blank fields always pass. Each override returns
 * true for a null, empty or whitespace value, whatever isRequired says, and otherwise defers to
 * the base check with the same arguments.
 */
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Mobile.Services.AuthenticationServiceRefit;

namespace CyleRa.Business.UserAccount
{
    public class AccountValidationApiErrorCourseAppService : AccountValidationApiErrorService
    {
        /// <summary>
        /// The authentication service is passed straight to the base validator.
        /// </summary>
        public AccountValidationApiErrorCourseAppService(IAuthenticationService authService) : base(authService)
        {
        }

        public override bool IsStateProvinceValid(string stateProvinceCode, string countryCode, bool isRequired = true)
        {
            // For example, a state code of only spaces passes even with isRequired true; a
            // non-blank code is judged by the base rule.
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
