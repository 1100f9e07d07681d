/*
 * Adapts the customer authentication and email opt-in REST clients to the app's authentication
 * provider contract, turning each remote call into an HttpQueryResponse instead of letting
 * exceptions escape. Each public method wraps its work in the same try block. A Refit ApiException
 * becomes a failed response carrying the HTTP status code, any other exception becomes a failed
 * response without one, and success gives a response holding the mapped result. Customer records
 * are converted to UserProfile by GetUserProfile, which both profile reads and both update methods
 * reuse after re-fetching the stored record. The channel id is read once at construction and
 * parsed to an integer on each call that sends it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

using Cylera.Mobile.Services.Authentication;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.Authentication.Providers;
using Cylera.Mobile.Services.Common.Models;
using Cylera.Mobile.Services.Common.Providers;

using CyleRa.Mobile.Models.DataContracts;

using Refit;

namespace CyleRa.Mobile.Services.AuthenticationServiceRefit
{
    /// <summary>
    /// AuthenticationApiProvider
    /// </summary>
    public class AuthenticationApiProvider : IAuthenticationApiProvider
    {
        /// <summary>
        /// Refit client for customer lookups, tokens, profile changes, sign-up and password flows;
        /// the constructor rejects null for it.
        /// </summary>
        private readonly ICyleRaAuthenticationApiRefit api;
        /// <summary>
        /// Channel id captured as text when the instance is built; it must hold an integer, since
        /// CreateUserAsync and SendForgotPasswordRequestAsync parse it with int.Parse on every
        /// call.
        /// </summary>
        private readonly string _channelId;
        /// <summary>
        /// Separate client, used only by SendCustomerOptInAsync.
        /// </summary>
        private readonly ICyleRaEmailOptInApiRefit optInApi;
        /// <summary>
        /// Supplies the access token placed in the opt-in request body; its AccessToken is read at
        /// send time, not at construction.
        /// </summary>
        private readonly ICyleRaEmailOptInAccessTokenProvider tokenProvider;

        /// <summary>
        /// Initializes a new instance of the <see cref="AuthenticationApiProvider"/> class.
        /// </summary>
        /// <param name="api">the api.</param>
        /// <param name="channelIdProvider">The channel id provider.</param>
        /// <param name="optInApi">The email opt-in api.</param>
        /// <param name="tokenProvider">The email opt-in access token provider.</param>
        public AuthenticationApiProvider(
            ICyleRaAuthenticationApiRefit api,
            IChannelIdProvider channelIdProvider,
            ICyleRaEmailOptInApiRefit optInApi,
            ICyleRaEmailOptInAccessTokenProvider tokenProvider)
        {
            // Each dependency is checked here, so a missing one fails at construction rather than
            // on the first call.
            this.api = api ?? throw new ArgumentNullException(nameof(api));
            this.optInApi = optInApi ?? throw new ArgumentNullException(nameof(optInApi));
            this.tokenProvider = tokenProvider ?? throw new ArgumentNullException(nameof(tokenProvider));

            // The provider's value is copied now, so a later change to the provider's ChannelId is
            // not seen by this instance.
            _channelId = channelIdProvider.ChannelId;
        }

        /// <summary>
        /// Check if email is in use.
        /// </summary>
        /// <param name="email">The given email that we need to check.</param>
        public async Task<HttpQueryResponse<EmailStatus>> CheckEmailStatusAsync(string email)
        {
            var isEmailInUse = true;

            try
            {
                var user = await api.GetCustomerUserInfoByEmailAsync(email);
                // A null user means the address is free, giving IsEmailInUse false, and any
                // non-null object gives true. A not-found error from the service is not turned
                // into false here; it comes back as a failed response with its status code.
                isEmailInUse = user != null;

            }
            catch (ApiException apiException)
            {
                // Service errors keep their HTTP status, so callers can tell, for example, a 404
                // from a 500; other exceptions such as network failures are returned without one.
                return new HttpQueryResponse<EmailStatus>(apiException, apiException.StatusCode);
            }
            catch (Exception e)
            {
                return new HttpQueryResponse<EmailStatus>(e);
            }

            var emailStatus = new EmailStatus { IsEmailInUse = isEmailInUse };
            return new HttpQueryResponse<EmailStatus>(emailStatus);
        }

        /// <summary>
        /// Gets the User asynchronous.
        /// </summary>
        /// <param name="email">The email.</param>
        public async Task<HttpQueryResponse<UserProfile>> GetUserAsync(string email)
        {
            try
            {
                // A failure in the mapping below, such as a null record, is also caught and
                // returned as a failed response.
                var customer = await api.GetCustomerAsync(email);
                var userProfile = GetUserProfile(customer);

                return new HttpQueryResponse<UserProfile>(userProfile);
            }
            catch (ApiException apiException)
            {
                return new HttpQueryResponse<UserProfile>(apiException, apiException.StatusCode);
            }
            catch (Exception e)
            {
                return new HttpQueryResponse<UserProfile>(e);
            }
        }

        /// <summary>
        /// Convert Customer type to User
        /// </summary>
        protected virtual UserProfile GetUserProfile(CustomerProfileResponse customer)
        {
            float? handicap = null;
            // Handicap is stored as text and parsed with the invariant culture, so a dot is the
            // decimal separator whatever the device locale: "12.5" becomes 12.5f. Text that does
            // not parse leaves Handicap null rather than failing the whole profile.
            if (customer.Handicap1 != null)
            {
                if (float.TryParse(customer.Handicap1, NumberStyles.Any, CultureInfo.InvariantCulture, out float result))
                {
                    handicap = result;
                }
            }

            // A response with no address gives a profile whose Address is null.
            var userProfile = new UserProfile
            {
                Guid = customer.CustomerGuid,
                EmailAddress = customer.EMailAddress,
                FirstName = customer.FirstName,
                LastName = customer.LastName,
                Gender = customer.Gender,
                DateOfBirth = customer.DateOfBirth,
                PhoneNumber = customer.PhoneNumber,
                Username = customer.UserName,
                Address = customer.Address == null ? null : new UserProfileAddress
                {
                    Line1 = customer.Address.Line1,
                    Line2 = customer.Address.Line2,
                    City = customer.Address.City,
                    StateProvince = customer.Address.StateProvinceCode,
                    StateProvinceCode = customer.Address.StateProvinceCode,
                    Country = customer.Address.Country,
                    PostalCode = customer.Address.PostalCode
                },
                Handicap = handicap
            };
            return userProfile;
        }

        /// <summary>
        /// Gets the Api User token.
        /// </summary>
        /// <param name="email">the customer email</param>
        /// <param name="password">the customer password</param>
        public async Task<HttpQueryResponse<ApiToken>> GetNewUserTokenAsync(string email, string password)
        {
            try
            {
                // The 30 is the token lifetime in minutes, the same argument that
                // GetApiCustomerTokenAsync lets callers choose. The email is sent both as a
                // parameter and inside the credentials.
                var token = await api.GetCustomerTokenAsync(email, 30, new CustomerCredentials { EMail = email, Password = password });

                // CreationDate records the local device clock when the token arrived, not a time
                // reported by the service.
                var newToken = new ApiToken
                {
                    Value = token,
                    CreationDate = DateTime.Now
                };

                return new HttpQueryResponse<ApiToken>(newToken);
            }
            catch (ApiException apiException)
            {
                return new HttpQueryResponse<ApiToken>(apiException, apiException.StatusCode);
            }
            catch (Exception e)
            {
                return new HttpQueryResponse<ApiToken>(e);
            }
        }

        /// <summary>
        /// Gets the Api Guest token.
        /// </summary>
        /// <param name="email">the customer email</param>
        /// <param name="force">Should force a re-login</param>
        public async Task<HttpQueryResponse<ApiToken>> GetGuestTokenAsync(string email, bool force = false)
        {
            try
            {
                // The force flag is inverted before being passed: a default call with force false
                // sends true, and force true sends false. Guest credentials carry only the email.
                var token = await api.GetGuestTokenAsync(email, 30, new GuestCredentials { EMail = email }, !force);

                var newToken = new ApiToken
                {
                    Value = token,
                    CreationDate = DateTime.Now
                };

                return new HttpQueryResponse<ApiToken>(newToken);
            }
            catch (ApiException apiException)
            {
                return new HttpQueryResponse<ApiToken>(apiException, apiException.StatusCode);
            }
            catch (Exception e)
            {
                return new HttpQueryResponse<ApiToken>(e);
            }
        }

        /// <summary>
        /// Validates the Customer Api token
        /// </summary>
        /// <param name="email">the customer email</param>
        /// <param name="token">the api token</param>
        public async Task<HttpQueryResponse<bool>> ValidateUserTokenAsync(string email, ApiToken token)
        {
            try
            {
                // The token value is wrapped in literal double quotes before sending, so a token
                // abc goes out as "abc". The boolean result comes straight from the service.
                var valid = await api.ValidateCustomerTokenAsync(email, $"\"{token.Value}\"");
                return new HttpQueryResponse<bool>(valid);
            }
            catch (ApiException apiException)
            {
                return new HttpQueryResponse<bool>(apiException, apiException.StatusCode);
            }
            catch (Exception e)
            {
                return new HttpQueryResponse<bool>(e);
            }
        }

        /// <summary>
        /// Creates a new user.
        /// </summary>
        /// <param name="email">The email.</param>
        /// <param name="password">The User password.</param>
        /// <param name="input">The User filled information.</param>
        public async Task<HttpQueryResponse> CreateUserAsync(string email, string password, UserProfile input)
        {
            try
            {
                // EMailAddress falls back to the email argument only when the profile has none.
                // Handicap is written with the invariant culture, so 12.5f becomes "12.5",
                // matching the parse in GetUserProfile.
                var customer = new CustomerProfileNew
                {
                    UserName = input.Username,
                    Password = password,
                    FirstName = input.FirstName,
                    LastName = input.LastName,
                    PhoneNumber = input.PhoneNumber,
                    Handicap1 = input.Handicap?.ToString(CultureInfo.InvariantCulture),
                    Gender = input.Gender,
                    EMailAddress = input.EmailAddress ?? email,
                };

                // Without a profile address, the new customer is sent with no Address set.
                if (input.Address != null)
                {
                    customer.Address = new Address
                    {
                        Line1 = input.Address.Line1,
                        Line2 = input.Address.Line2,
                        City = input.Address.City,
                        StateProvinceCode = input.Address.StateProvinceCode,
                        Country = input.Address.Country,
                        PostalCode = input.Address.PostalCode
                    };
                }
                // A channel id that is not an integer makes int.Parse throw FormatException before
                // any request is sent, and the general catch returns it as a failed response.
                await api.CreateNewCustomer(customer, int.Parse(_channelId));

                return new HttpQueryResponse();
            }
            catch (ApiException apiException)
            {
                return new HttpQueryResponse(apiException, apiException.StatusCode);
            }
            catch (Exception e)
            {
                return new HttpQueryResponse(e);
            }
        }

        /// <summary>
        ///  Updates a Profile
        /// </summary>
        public async Task<HttpQueryResponse<UserProfile>> UpdateUserNamePhoneAddressAsync(
            string emailAddress,
            string firstName,
            string lastName,
            string phoneNumber,
            UserProfileAddress address)
        {
            try
            {
                // Read-modify-write: the full stored record is fetched first, so fields this
                // method does not touch, such as gender and handicap, are sent back unchanged.
                var customer = await api.GetCustomerAsync(emailAddress);
                customer.FirstName = firstName;
                customer.LastName = lastName;
                customer.PhoneNumber = phoneNumber;

                // The stored record must already have an address, because its fields are
                // overwritten in place. A null stored address, or a null address argument, throws
                // on the next line, and the general catch returns that as a failed response.
                var untouchedAddress = customer.Address;
                untouchedAddress.Line1 = address.Line1;
                untouchedAddress.Line2 = address.Line2;
                untouchedAddress.City = address.City;
                untouchedAddress.PostalCode = address.PostalCode;
                untouchedAddress.StateProvinceCode = address.StateProvinceCode;
                untouchedAddress.Country = address.Country;

                await api.UpdateCustomerProfileAsync(emailAddress, customer);
                // The record is read again after the update, so the returned profile reflects what
                // the service stored rather than the values sent.
                customer = await api.GetCustomerAsync(emailAddress);
                var profile = GetUserProfile(customer);

                return new HttpQueryResponse<UserProfile>(profile);
            }
            catch (ApiException apiException)
            {
                return new HttpQueryResponse<UserProfile>(apiException, apiException.StatusCode);
            }
            catch (Exception e)
            {
                return new HttpQueryResponse<UserProfile>(e);
            }
        }

        /// <summary>
        ///  Updates a Profile
        /// </summary>
        public async Task<HttpQueryResponse<UserProfile>> UpdateUserProfileAsync(UserProfile userProfile)
        {
            try
            {
                // A profile without a handicap sends null, which replaces any stored handicap
                // rather than keeping it.
                string handicap = null;
                if (userProfile.Handicap.HasValue)
                    handicap = userProfile.Handicap.Value.ToString(CultureInfo.InvariantCulture);

                // The record is fetched, updated and re-read by the profile's own email address,
                // so that address must match an existing customer. The address is copied only when
                // both the profile and the stored record have one.
                var customer = await api.GetCustomerAsync(userProfile.EmailAddress);
                customer.FirstName = userProfile.FirstName;
                customer.LastName = userProfile.LastName;
                customer.EMailAddress = userProfile.EmailAddress;
                customer.Gender = userProfile.Gender;
                customer.UserName = userProfile.Username;
                customer.DateOfBirth = userProfile.DateOfBirth;
                customer.PhoneNumber = userProfile.PhoneNumber;
                customer.Handicap1 = handicap;

                var untouchedAddress = customer.Address;
                if (untouchedAddress != null && userProfile.Address != null)
                {
                    untouchedAddress.Line1 = userProfile.Address.Line1;
                    untouchedAddress.Line2 = userProfile.Address.Line2;
                    untouchedAddress.City = userProfile.Address.City;
                    untouchedAddress.PostalCode = userProfile.Address.PostalCode;
                    untouchedAddress.StateProvinceCode = userProfile.Address.StateProvinceCode;
                    untouchedAddress.Country = userProfile.Address.Country;
                }

                await api.UpdateCustomerProfileAsync(userProfile.EmailAddress, customer);
                customer = await api.GetCustomerAsync(userProfile.EmailAddress);
                var profile = GetUserProfile(customer);

                return new HttpQueryResponse<UserProfile>(profile);
            }
            catch (ApiException apiException)
            {
                return new HttpQueryResponse<UserProfile>(apiException, apiException.StatusCode);
            }
            catch (Exception e)
            {
                return new HttpQueryResponse<UserProfile>(e);
            }
        }

        /// <summary>
        /// Gets Password Policies Regexes.
        /// </summary>
        public async Task<HttpQueryResponse<IEnumerable<PasswordPolicyRegex>>> GetPasswordPolicyRegexesAsync()
        {
            try
            {
                var list = await api.GetPasswordPolicyRegexes();

                // A null list from the service gives a null result inside a successful response.
                // Select is lazy, so each PasswordPolicyRegex is built only when the caller
                // enumerates, and again on every enumeration.
                var newList = list?.Select(x => new PasswordPolicyRegex(x.PolicyDescription, x.PolicyRegularExpression));

                return new HttpQueryResponse<IEnumerable<PasswordPolicyRegex>>(newList);
            }
            catch (ApiException apiException)
            {
                return new HttpQueryResponse<IEnumerable<PasswordPolicyRegex>>(apiException, apiException.StatusCode);
            }
            catch (Exception e)
            {
                return new HttpQueryResponse<IEnumerable<PasswordPolicyRegex>>(e);
            }
        }

        /// <summary>
        /// Check if the UserName already exists
        /// </summary>
        public async Task<HttpQueryResponse<bool>> CheckIfUsernameExistAsync(string username)
        {
            try
            {
                // Existence is inferred from the call succeeding; the returned info is ignored.
                await api.GetCustomerUserInfoByUserNameAsync(username);
                return new HttpQueryResponse<bool>(true);
            }
            catch (ApiException apiException)
            {
                // Only a 404 is read as the name being free and returned as false; every other
                // service error stays a failed response with its status code.
                if (apiException.StatusCode == HttpStatusCode.NotFound) return new HttpQueryResponse<bool>(false);
                return new HttpQueryResponse<bool>(apiException, apiException.StatusCode);
            }
            catch (Exception e)
            {
                return new HttpQueryResponse<bool>(e);
            }
        }

        /// <summary>
        /// Request a Forgot Password email to be sent to the User
        /// </summary>
        public async Task<HttpQueryResponse> SendForgotPasswordRequestAsync(
            string email,
            PasswordRecoverySettings settings)
        {
            try
            {
                // The three URLs are copied unchanged from settings into the request body; the
                // channel id goes as a separate argument.
                var request = new SendForgotPasswordEmailRequest
                {
                    ForgotPasswordUrl = settings.ForgotPasswordUrl,
                    ResetPasswordUrl = settings.ResetPasswordUrl,
                    LoginUrl = settings.LoginUrl
                };

                await api.SendForgotPasswordRequest(email, int.Parse(_channelId), request);

                return new HttpQueryResponse();
            }
            catch (ApiException apiException)
            {
                return new HttpQueryResponse(apiException, apiException.StatusCode);
            }
            catch (Exception e)
            {
                return new HttpQueryResponse(e);
            }
        }

        /// <summary>
        /// Sends the Customer OptIn Request.
        /// </summary>
        public async Task<HttpQueryResponse> SendCustomerOptInAsync(
            string email,
            string postalCode,
            string stateProvince)
        {
            try
            {
                // The body carries the email and the access token read at this moment from the
                // token provider.
                var body = new CustomerEmailOptInBody(email, tokenProvider.AccessToken);
                await optInApi.CreateCustomerOptIn(body);

                return new HttpQueryResponse();
            }
            catch (ApiException apiException)
            {
                return new HttpQueryResponse(apiException, apiException.StatusCode);
            }
            catch (Exception e)
            {
                return new HttpQueryResponse(e);
            }
        }

        /// <summary>
        /// Gets the Api User token with a custom expiration time.
        /// </summary>
        /// <param name="email">the customer email</param>
        /// <param name="password">the customer password</param>
        /// <param name="expirationTimeInMin">the custom token expiration time in minutes</param>
        public async Task<HttpQueryResponse<ApiToken>> GetApiCustomerTokenAsync(
            string email,
            string password,
            int expirationTimeInMin)
        {
            try
            {
                // Same flow as GetNewUserTokenAsync, but with the caller's lifetime in minutes
                // instead of the fixed 30; the value is passed through as given.
                var token = await api.GetCustomerTokenAsync(email, expirationTimeInMin, new CustomerCredentials { EMail = email, Password = password });

                var newToken = new ApiToken
                {
                    Value = token,
                    CreationDate = DateTime.Now
                };

                return new HttpQueryResponse<ApiToken>(newToken);
            }
            catch (ApiException apiException)
            {
                return new HttpQueryResponse<ApiToken>(apiException, apiException.StatusCode);
            }
            catch (Exception e)
            {
                return new HttpQueryResponse<ApiToken>(e);
            }
        }
    }
}
