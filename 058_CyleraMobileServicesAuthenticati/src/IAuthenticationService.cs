using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.Common.Models;
using System.Runtime.CompilerServices;

namespace Cylera.Mobile.Services.AuthenticationService
{
    /// <summary>
    /// Provides a service for logging in and regsitering users against Cylera API.
    /// </summary>
    public interface IAuthenticationService
    {
        #region Events
        /// <summary>
        /// Triggered when authentication succeeds.
        /// </summary>
        event AuthenticationSuccessEventHandler AuthenticationSuccess;
        /// <summary>
        /// Triggered when authentication fails.
        /// </summary>
        event AuthenticationErrorEventHandler AuthenticationError;
        /// <summary>
        /// Triggered when the user create fails post login.
        /// </summary>
        event AuthenticationRequiredEventHandler AuthenticationRequired;
        /// <summary>
        /// Triggered when user has been logged out.
        /// </summary>
        event LogOutSuccessEventHandler LogOutSuccess;
        /// <summary>
        /// Triggered when the user creation is successful.
        /// </summary>
        event CreateUserSuccessEventHandler UserCreationSuccess;
        /// <summary>
        /// Triggered when the user fails to create.
        /// </summary>
        event CreateUserErrorEventHandler UserCreationFail;
        /// <summary>
        /// Triggered when user profile is saved
        /// </summary>
        event EventHandler OnAccountUpdatedEvent;
        /// <summary>
        /// Triggered when a method requires authentication but there's no user on the cache
        /// </summary>
        event EventHandler NeedAuthentication;
        #endregion

        #region Token creation and refresh

        /// <summary>
        /// Whether this service contains an approved user
        /// </summary>
        /// <returns>Whether this service contains an approved user</returns>
        Task<bool> IsAuthenticated();

        /// <summary>
        /// Forces the token to be refreshed.
        /// </summary>
        /// <returns>Asynchronous Task</returns>
        Task RefreshCachedToken();

        /// <summary>
        /// Create a new account from a provided email, password, and information
        /// </summary>
        /// <param name="email">Email Address</param>
        /// <param name="password">Password</param>
        /// <param name="newProfile">UserProfile including first and last name and address</param>
        /// <param name="externalTask">External tasks to complete before the actual authentication</param>
        /// <returns>Asynchronous Task</returns>
        Task CreateUserAsync(string email, string password, UserProfile newProfile, Func<Task> externalTask = null);

        /// <summary>
        /// Authenticates the user against the API, and raise events if successful.
        /// </summary>
        /// <param name="email">Email value to authenticate with</param>
        /// <param name="password">Password value to authenticate with</param>
        /// <param name="externalTask">External task to perform after authentication but before notification of successful login</param>
        /// <returns>Asynchronous Task</returns>
        Task AuthenticateUserAsync(string email, string password, Func<Task> externalTask = null);
        #endregion

        #region Authentication profile management

        /// <summary>
        /// Get the authenticated user's profile.
        /// </summary>
        /// <returns>The user's profile.</returns>
        [Obsolete("Use GetUserProfileAsync() instead.")]
        Task<UserProfile> GetAuthenticatedUserAsync();

        /// <summary>
        /// Get the authenticated user's profile.
        /// </summary>
        /// <param name="forceFetch"> Set to true if fetching from Api. Default: false.</param>
        /// <returns> The user's profile.</returns>
        Task<UserProfile> GetUserProfileAsync(bool forceFetch = false);

        /// <summary>
        /// Gets the user from the cache and updates the name
        /// </summary>
        /// <param name="emailAddress">User email address</param>
        /// <param name="firstName">User first name</param>
        /// <param name="lastName">User last name</param>
        /// <param name="phoneNumber">Use phone number</param>
        /// <returns>The object task</returns>
        Task UpdateUserNamePhoneAddressAsync(string emailAddress, string firstName, string lastName, string phoneNumber, UserProfileAddress address);

        /// <summary>
        /// Updates remote and local account profile
        /// </summary>
        /// <param name="userProfile">User profile with new info</param>
        /// <returns></returns>
        Task<UserProfile> UpdateUserProfileAsync(UserProfile userProfile);

        /// <summary>
        /// Logs out the user and clears the cache
        /// </summary>
        /// <returns>Asynchronous Task</returns>
        Task InvalidateAuthenticationAsync();

        /// <summary>
        /// Checks if an email address is already in use
        /// </summary>
        /// <param name="email">The email address</param>
        /// <returns>The email status</returns>
        Task<EmailStatus> CheckEmailStatusAsync(string email);
        #endregion

        #region Api tokens

        /// <summary>
        /// Returns the token of the authenticated user or null if user not found.
        /// </summary>
        /// <param name="needValidation">Validation flag. If true then the cached token is validated and renewed when invalid.</param>
        /// <returns>Awaitable Task.</returns>
        [Obsolete("Use GetUserApiTokenAsync")]
        Task<ApiToken> GetUserTokenAsync(bool needValidation = true);

        /// <summary>
        /// Gets the guest authentication token from the CyleRa backend.
        /// </summary>
        /// <param name="email">User email address</param>
        /// <param name="force">Force nulllification of cached guest authentication token</param>
        /// <returns>Asynchronous Task and the user's token</returns>
        Task<HttpQueryResponse<ApiToken>> GetGuestTokenAsync(string email, bool force = false);
        #endregion

        /*Registration*/

        /// <summary>
        /// Retrieves a list of the password policy regexes in the DB
        /// </summary>
        /// <returns>Wrapped result</returns>
        Task<HttpQueryResponse<IEnumerable<PasswordPolicyRegex>>> GetPasswordPolicyRegexesAsync();

        /// <summary>
        /// Checks if the username already exists
        /// </summary>
        /// <param name="username">Username</param>
        /// <returns>Whether or not the username exists</returns>
        Task<HttpQueryResponse<bool>> CheckIfUsernameExistAsync(string username);

        /// <summary>
        /// Invokes the forgot password logic of the server.
        /// </summary>
        /// <param name="email">Email address</param>
        /// <returns>Wrapped result</returns>
        Task<HttpQueryResponse> SendForgotPasswordRequestAsync(string email, PasswordRecoverySettings settings);
        
        /// <summary>
        /// Tell the server to send the OptIn email
        /// </summary>
        /// <param name="email">Email address</param>
        /// <param name="postalCode">postal code</param>
        /// <param name="stateProvince">State or province</param>
        /// <returns>Wrapped result</returns>
        Task<HttpQueryResponse> SendCustomerOptInAsync(string email, string postalCode, string stateProvince);

        /// <summary>
        /// Gets the authenticated user credentials.
        /// </summary>
        /// <returns>The user credentials.</returns>
        Task<AuthenticationCredentials> GetUserCredentialsAsync();

        /// <summary>
        /// Returns the session token of the currently logged in user.,
        /// Retreieves new token if there is no token in the cache
        /// </summary>
        /// <param name="expirationTimeInMin">Expiration time in minutes for the wanted token</param>
        /// <returns>A token object with string and expiration</returns>
        Task<ApiToken> GetUserApiTokenAsync(int expirationTimeInMin = 30);

        /// <summary>
        /// Notifies that authnetication service requires a user to have logged to continue
        /// </summary>
        void ShowAuthentication();
    }
}
