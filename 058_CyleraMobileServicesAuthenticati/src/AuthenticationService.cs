using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.Authentication.Providers;
using Cylera.Mobile.Services.Authentication.Exceptions;
using Cylera.Mobile.Services.Common.Models;

namespace Cylera.Mobile.Services.AuthenticationService
{
    /// <summary>
    /// Handles login and token validation against the CyleRa API.
    /// </summary>
    public class AuthenticationService : IAuthenticationService
    {
        #region Internal variables
        protected readonly IAuthenticationCacheProvider cache = null;
        protected readonly IAuthenticationApiProvider api = null;
        /// <summary>
        /// Null means not yet worked out; the first IsAuthenticated call fills it in. Set to true
        /// by a successful login and to false by any invalidation.
        /// </summary>
        protected bool? isAuthenticated = null;
        #endregion

        #region Events
        /// <summary>
        /// Triggered when authentication succeeds.
        /// </summary>
        public event AuthenticationSuccessEventHandler AuthenticationSuccess;
        /// <summary>
        /// Triggered when authentication fails.
        /// </summary>
        public event AuthenticationErrorEventHandler AuthenticationError;
        /// <summary>
        /// Triggered when user has been logged out.
        /// </summary>
        public event LogOutSuccessEventHandler LogOutSuccess;
        /// <summary>
        /// Triggered when the user creation is successful.
        /// </summary>
        public event CreateUserSuccessEventHandler UserCreationSuccess;
        /// <summary>
        /// Triggered when the user fails to create.
        /// </summary>
        public event CreateUserErrorEventHandler UserCreationFail;
        /// <summary>
        /// Triggered when the user create fails post login.
        /// </summary>
        public event AuthenticationRequiredEventHandler AuthenticationRequired;
        /// <summary>
        /// Triggered when user profile is saved
        /// </summary>
        public event EventHandler OnAccountUpdatedEvent;
        /// <summary>
        /// Triggered when a method requires authentication but there's no user on the cache
        /// </summary>
        public event EventHandler NeedAuthentication;
        #endregion

        #region Keys
        /// <summary>
        /// Every read, save and invalidate goes through these keys, so changing one leaves entries
        /// already stored under the old key unreachable.
        /// </summary>
        protected readonly string keyCredentials = "CACHE_KEY_CREDENTIALS";
        protected readonly string keyToken = "CACHE_KEY_TOKEN";
        protected readonly string keyProfile = "CACHE_KEY_PROFILE";
        #endregion

        #region Startup

        /// <summary>
        /// While true, the next GetUserProfileAsync call fetches from the API whenever an email is
        /// known, even with forceFetch false. It is cleared on that first call.
        /// </summary>
        protected bool refreshUserProfileFirstTime = true;

        public AuthenticationService(IAuthenticationCacheProvider cache, IAuthenticationApiProvider api)
        {
            this.cache = cache ?? throw new ArgumentNullException(nameof(cache));
            this.api = api ?? throw new ArgumentNullException(nameof(api));
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Whether this service contains an approved user
        /// </summary>
        /// <returns>Whether this service contains an approved user</returns>
        public virtual async Task<bool> IsAuthenticated()
        {
            // The value is worked out once and then reused. The first read can reach the API
            // through the first-time profile refresh, and any API failure propagates to the
            // caller.
            if (!isAuthenticated.HasValue)
            {
                var user = await GetUserProfileAsync(false);
                isAuthenticated = (user != null);
            }
            return isAuthenticated.Value;
        }

        /// <summary>
        /// Authenticates the user against the API, and raise events if successful.
        /// </summary>
        /// <param name="email">Email value to authenticate with</param>
        /// <param name="password">Password value to authenticate with</param>
        public virtual async Task AuthenticateUserAsync(string email, string password,
            Func<Task> externalTask = null)
        {
            UserProfile userProfile = null;
            Exception exception = null;

            try
            {
                // Only null or empty values are rejected; whitespace-only values are sent to the
                // API.
                bool invalidCredentials = string.IsNullOrEmpty(email) || string.IsNullOrEmpty(password);
                if (!invalidCredentials)
                {
                    var token = await GetUserTokenAsync(email, password);
                    if (token.Success)
                    {
                        // Credentials and token are stored before the profile fetch. If any later
                        // step throws, the catch below wipes them again, so a partial login never
                        // stays cached.
                        await SaveUserCredentialsAsync(email, password);
                        await SaveToken(token.Result);
                        var response = await api.GetUserAsync(email);
                        if (response.Success)
                        {
                            userProfile = response.Result;
                            await SaveUserAsync(userProfile);

                            // Runs after the profile is cached but before the flag and the success
                            // event. An exception here counts as a failed login and clears the
                            // whole session.
                            await InvokeExternalTask(externalTask);

                            isAuthenticated = true;
                        }
                        else throw response.Error;
                    }
                    else throw token.Error;
                }

                else throw new InvalidCredentialsException("Invalid credentials");
            }
            catch (Exception ex)
            {
                // Invalidation raises LogOutSuccess, so a failed login reports LogOutSuccess
                // before AuthenticationError.
                await InvalidateAuthenticationAsync();
                userProfile = null;
                exception = ex;
            }

            // The events are raised outside the try, so an exception from a handler reaches the
            // caller instead of triggering invalidation.
            if (userProfile != null)
            {
                OnAuthenticationSuccess(userProfile);
            }
            else
            {
                // The fallback is reached when the API reports success but returns no profile, so
                // the error event always carries an exception.
                OnAuthenticationError(exception ?? new Exception("Undefined fail"));
            }
        }

        /// <summary>
        /// Get the authenticated user's profile.
        /// </summary>
        /// <returns>The user's profile.</returns>
        [Obsolete("Use GetUserProfileAsync() instead.")]
        public virtual async Task<UserProfile> GetAuthenticatedUserAsync()
        {
            return await GetUserProfileAsync(false);
        }

        /// <summary>
        /// Get the authenticated user's profile.
        /// </summary>
        /// <param name="forceFetch"> Set to true if fetching from Api. Default: false.</param>
        /// <returns> The user's profile.</returns>
        public virtual async Task<UserProfile> GetUserProfileAsync(bool forceFetch = false)
        {
            try
            {
                // A missing profile key ends in the catch below and returns null without
                // consulting the stored credentials.
                var userProfile = await cache.GetObjectAsync<UserProfile>(keyProfile);

                var email = userProfile?.EmailAddress;
                if (email == null)
                {
                    var cred = await GetUserCredentialsAsync();
                    email = cred?.Username;
                    // This overrides the caller's value: a fetch is forced only when the
                    // credentials supply a username, and otherwise it is turned off.
                    forceFetch = !string.IsNullOrWhiteSpace(email);
                }

                forceFetch = refreshUserProfileFirstTime || forceFetch;
                refreshUserProfileFirstTime = false;

                // With no email from the profile or the credentials, the cached profile is
                // returned as is, possibly null.
                if (forceFetch && email != null)
                {
                    var response = await api.GetUserAsync(email);

                    if (!response.Success)
                    {
                        // Only one retry is made. A second failure throws response.Error out of
                        // the method, because only KeyNotFoundException is caught.
                        response = await api.GetUserAsync(email); // reattempt once

                        if (!response.Success)
                        {
                            throw response.Error;
                        }
                    }

                    userProfile = response.Result;
                    await SaveUserAsync(userProfile);
                }

                return userProfile;
            }
            catch (KeyNotFoundException)
            {
                // No user found in the cache
                return null;
            }
        }

        /// <summary>
        /// Gets the user from the cache and updates the name
        /// </summary>
        /// <param name="emailAddress">User email address</param>
        /// <param name="firstName">User first name</param>
        /// <param name="lastName">User last name</param>
        /// <returns>The object task</returns>
        public virtual async Task UpdateUserNamePhoneAddressAsync(string emailAddress, string firstName, string lastName, 
            string phoneNumber, UserProfileAddress address)
        {
            if (string.IsNullOrWhiteSpace(emailAddress))
            {
                throw new InvalidCredentialsException("Email address must be defined");
            }

            // A cached profile is required; with none, the assignments below throw.
            var currentProfile = await GetUserProfileAsync(false);
            currentProfile.EmailAddress = emailAddress;
            currentProfile.FirstName = firstName;
            currentProfile.LastName = lastName;
            currentProfile.PhoneNumber = phoneNumber;
            currentProfile.Address = address;

            await UpdateUserProfileAsync(currentProfile);
        }

        /// <summary>
        /// Updates remote and local account profile
        /// </summary>
        /// <param name="userProfile">User profile with new info</param>
        /// <returns></returns>
        public virtual async Task<UserProfile> UpdateUserProfileAsync(UserProfile userProfile)
        {
            var emailAddress = userProfile.EmailAddress;
            if (string.IsNullOrWhiteSpace(emailAddress))
            {
                throw new InvalidCredentialsException("Email address must be defined");
            }

            var currentProfile = await GetUserProfileAsync(false);
            var profileEmailAddress = currentProfile?.EmailAddress;
            if (profileEmailAddress?.ToLower() != emailAddress.ToLower())
            {
                throw new InvalidCredentialsException("Account has changed");
            }

            var response = await api.UpdateUserProfileAsync(userProfile);
            // Failure is judged by Error alone, not by Success.
            if (response.Error != null)
            {
                throw response.Error;
            }

            var updatedProfile = response.Result;
            var updatedEmailAddress = updatedProfile?.EmailAddress;
            // A result without an email counts as failure even when the API reported no error.
            if (string.IsNullOrWhiteSpace(updatedEmailAddress))
            {
                throw new Exception("Unsuccessful profile update request");
            }

            // Asign updated profile to current local profile

            currentProfile = await GetUserProfileAsync(false);
            // The profile is re-read after the remote call so that the cache is overwritten only
            // if the same account is still signed in. Otherwise the updated profile is returned,
            // but the cache and the event are left alone.
            if (currentProfile?.EmailAddress.ToLower() == updatedEmailAddress.ToLower())
            {
                await SaveUserAsync(updatedProfile);
                OnAccountUpdatedEvent?.Invoke(this, EventArgs.Empty);
            }

            return updatedProfile;
        }

        /// <summary>
        /// Logs out the user and clears the cache for the current instance
        /// </summary>
        /// <returns>Asynchronous Task</returns>
        public virtual async Task InvalidateAuthenticationAsync()
        {
            // Each step ignores missing keys, so this can run on an empty cache and still raises
            // LogOutSuccess.
            await InvalidateTokenAsync();
            await InvalidateCredentialsAsync();
            await InvalidateUserAsync();
            // Setting false rather than null makes IsAuthenticated answer without touching the
            // cache until the next successful login.
            isAuthenticated = false;
            OnLogOutSuccess();
        }

        public virtual async Task<EmailStatus> CheckEmailStatusAsync(string email)
        {
            if (email == null) throw new ArgumentNullException(nameof(email));

            // A failed API call is reported as "not in use".
            var status = new EmailStatus { IsEmailInUse = false };

            var emailStatus = await api.CheckEmailStatusAsync(email);
            if (emailStatus.Success && emailStatus.Result.IsEmailInUse)
            {
                // An address that can still get a guest token is reported as not in use; only a
                // refused guest token marks it in use.
                var guestToken = await GetGuestTokenAsync(email);
                status.IsEmailInUse = !guestToken.Success;
            }

            return status;
        }
        #endregion

        #region Protected methods

        /// <summary>
        /// Forces the token to be refreshed.
        /// </summary>
        /// <returns>Asynchronous Task</returns>
        public virtual async Task RefreshCachedToken()
        {
            try
            {
                // The token is removed first, so the fetch below finds no cached token and
                // refreshes it. With no credentials, it returns null and the token stays cleared.
                await InvalidateTokenAsync();
                await GetUserTokenAsync(true);
            }
            catch (KeyNotFoundException)
            {
                // No user found in the cache
            }
        }

        /// <summary>
        /// Gets the user token from the cache. Optionally performs validations against the CyleRa backend (slow).
        /// </summary>
        /// <returns>Asynchronous Task and the user's token</returns>
        public virtual async Task<ApiToken> GetUserTokenAsync(bool needValidation = true)
        {
            // get current cached token
            ApiToken cachedToken = await GetCachedToken();
            // If validation is not requested and a token is cached, the cached token is returned
            // with no network call.
            bool needRefresh = cachedToken == null;
            if (needValidation || needRefresh)
            {
                var credentials = await GetUserCredentialsAsync();
                // When validation is requested, missing credentials give null even if a token is
                // still cached.
                if (credentials == null)
                {
                    // we don't have anything to validate or refresh
                    return null;
                }

                // validate token that we have
                if (needValidation && !needRefresh) // perform validation only when refresh isn't already required
                {
                    var validation = await api.ValidateUserTokenAsync(credentials.Username, cachedToken);
                    // A failed validation call counts as an invalid token and triggers a refresh.
                    var valid = validation.Success && validation.Result;
                    needRefresh = !valid;
                }

                // get new token when desired
                if (needRefresh)
                {
                    var newToken = await RefreshToken(credentials);
                    // After a failed refresh, the response's Result is returned, not the old
                    // cached token.
                    cachedToken = newToken.Result;
                }

            }
            return cachedToken;
        }

        /// <summary>
        /// Gets the latest user token saved in the cache. No validation or login performed
        /// </summary>
        /// <returns>The cached token</returns>
        protected virtual async Task<ApiToken> GetCachedToken()
        {
            try
            {
                return await cache.GetObjectAsync<ApiToken>(keyToken);
            }
            catch (KeyNotFoundException)
            {
                // No user found in the cache
                return null;
            }
        }

        /// <summary>
        /// Attempts to perform login and refresh of token value.
        /// </summary>
        /// <param name="credentials">User to refresh token of</param>
        /// <returns>Wrapped api token</returns>
        protected virtual async Task<HttpQueryResponse<ApiToken>> RefreshToken(AuthenticationCredentials credentials)
        {
            // The credentials must not be null.
            if (credentials == null) throw new ArgumentNullException(nameof(credentials));

            var response = await GetUserTokenAsync(credentials.Username, credentials.Password);

            if (response.Success)
            {
                await SaveToken(response.Result);
            }
            // Only a 403 wipes the session, and it raises LogOutSuccess. Other failures leave the
            // credentials and the previous token in the cache.
            if (response.StatusCode == System.Net.HttpStatusCode.Forbidden)
            {
                await InvalidateAuthenticationAsync();
            }

            return response;
        }

        /// <summary>
        /// Gets the last saved credentials on the cache
        /// </summary>
        /// <returns>Last saved user credentials</returns>
        public virtual async Task<AuthenticationCredentials> GetUserCredentialsAsync()
        {
            AuthenticationCredentials cred;
            try
            {
                // Any exception from the cache counts as "no credentials", which is broader than
                // the KeyNotFoundException catches elsewhere.
                cred = await cache.GetLoginAsync(keyCredentials);
            }
            catch
            {
                cred = null;
            }
            return cred;
        }

        /// <summary>
        /// Gets the api token from the server
        /// </summary>
        /// <param name="username">Username of the user</param>
        /// <param name="password">Password of the user</param>
        /// <param name="expirationTimeInMin">Expiration to request.</param>
        /// <returns>Asynchronous Task and the token data</returns>
        protected virtual async Task<HttpQueryResponse<ApiToken>> GetCustomerTokenAsync(string username, string password, int expirationTimeInMin)
        {
            return await api.GetApiCustomerTokenAsync(username, password, expirationTimeInMin:expirationTimeInMin);
        }

        /// <summary>
        /// Gets the api token from the server using provided credentials.
        /// </summary>
        /// <param name="username">Username of the user</param>
        /// <param name="password">Password of the user</param>
        /// <returns>Asynchronous Task and the token data</returns>
        protected virtual async Task<HttpQueryResponse<ApiToken>> GetUserTokenAsync(string username, string password)
        {
            return await api.GetNewUserTokenAsync(username, password);
        }

        /// <summary>
        /// Gets the guest authentication token from the CyleRa backend.
        /// </summary>
        /// <param name="email">User email address</param>
        /// <param name="force">Force nulllification of cached guest authentication token</param>
        /// <returns>Asynchronous Task and the user's token</returns>
        public virtual async Task<HttpQueryResponse<ApiToken>> GetGuestTokenAsync(string email, bool force = false)
        {
            return await api.GetGuestTokenAsync(email, force: force);
        }

        /// <summary>
        /// Triggers an event that says the authentication failed.
        /// </summary>
        /// <param name="ex">The exception that generated the error.</param>
        protected virtual void OnAuthenticationError(Exception ex)
        {
            AuthenticationError?.Invoke(this, new AuthenticationErrorEventArgs(ex));
        }


        /// <summary>
        /// Triggers an event that says the authentication was successful.
        /// </summary>
        /// <param name="userProfile">The user's profile</param>
        protected virtual void OnAuthenticationSuccess(UserProfile userProfile)
        {
            AuthenticationSuccess?.Invoke(this, new AuthenticationSuccessEventArgs(userProfile));
        }

        /// <summary>
        /// Notifies that the user has been logged out
        /// </summary>
        protected virtual void OnLogOutSuccess()
        {
            // The message is fixed; listeners cannot tell a logout from a failed-login cleanup by
            // this text.
            LogOutSuccess?.Invoke(this, new LogOutSuccessEventArgs("See you soon!"));
        }

        /// <summary>
        /// Notifies that the user creation failed
        /// </summary>
        /// <param name="ex">The generated exception</param>
        protected virtual void OnUserCreationFail(Exception ex)
        {
            UserCreationFail?.Invoke(this, new CreateUserErrorEventArgs(ex));
        }

        /// <summary>
        /// Notifies that the visitor requires to login now
        /// </summary>
        protected virtual void OnAuthenticationRequired()
        {
            AuthenticationRequired?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Notifies that the user has been created
        /// </summary>
        /// <param name="userProfile">The user's profile</param>
        protected virtual void OnUserCreationSuccess(UserProfile userProfile)
        {
            UserCreationSuccess?.Invoke(this, new CreateUserSuccessEventArgs(userProfile));
        }
        #endregion

        #region Protected cache management methods
        /// <summary>
        /// Clears the current token on the cache
        /// </summary>
        protected virtual async Task InvalidateTokenAsync()
        {
            try
            {
                await cache.InvalidateObjectAsync<string>(keyToken);
            }
            catch (KeyNotFoundException)
            {
                // Element not found, do nothing.
            }
        }

        /// <summary>
        /// Clears the credentials on the cache
        /// </summary>
        protected virtual async Task InvalidateCredentialsAsync()
        {
            try
            {
                await cache.EraseLoginAsync(keyCredentials);
            }
            catch (KeyNotFoundException)
            {
                // Element not found, do nothing.
            }
        }

        /// <summary>
        /// Clears the user on the cache
        /// </summary>
        protected virtual async Task InvalidateUserAsync()
        {
            try
            {
                await cache.InvalidateObjectAsync<UserProfile>(keyProfile);
            }
            catch (KeyNotFoundException)
            {
                // Element not found, do nothing.
            }
        }

        /// <summary>
        /// Saves the specified token into the cache
        /// </summary>
        /// <param name="token">The user's token</param>
        protected virtual async Task SaveToken(ApiToken token)
        {
            // The token must not be null. Quotes are stripped in place on the caller's object, so
            // "\"abc\"" becomes "abc".
            if (!string.IsNullOrWhiteSpace(token.Value))
            {
                token.Value = token.Value.Replace("\"", string.Empty);
            }
            // The old entry is cleared before the insert, so a failed insert leaves no token
            // rather than the previous one.
            await InvalidateTokenAsync();
            await cache.InsertObjectAsync<ApiToken>(keyToken, token);
        }

        /// <summary>
        /// Saves the specified credentials into the cache
        /// </summary>
        /// <param name="email">The user's email</param>
        /// <param name="password">The user's password</param>
        protected virtual async Task SaveUserCredentialsAsync(string email, string password)
        {
            // The old login is erased first, so a failed save leaves no credentials behind.
            await InvalidateCredentialsAsync();
            await cache.SaveLoginAsync(email, password, keyCredentials);
        }

        /// <summary>
        /// Saves the user profile into cache
        /// </summary>
        /// <param name="newProfile">The user's profile</param>
        protected virtual async Task SaveUserAsync(UserProfile newProfile)
        {
            await InvalidateUserAsync();
            await cache.InsertObjectAsync<UserProfile>(keyProfile, newProfile);
        }

        /// <summary>
        /// Create a new account from a provided email, password, and information
        /// </summary>
        /// <param name="email">Email Address</param>
        /// <param name="password">Password</param>
        /// <param name="newProfile">UserProfile including first and last name and address</param>
        /// <param name="externalTask">External tasks to complete before the actual authentication</param>
        public virtual async Task CreateUserAsync(string email, string password, UserProfile newProfile, 
            Func<Task> externalTask = null)
        {
            // On success, the sign-in below raises its own authentication events (and
            // LogOutSuccess on failure) before any creation event.
            var response = await api.CreateUserAsync(email, password, newProfile);
            if (response.Success)
            {
                await AuthenticateUserAsync(email, password, externalTask);
                // AuthenticateUserAsync sets the flag on every path, so this reads it without
                // going to the cache.
                var isLogged = await IsAuthenticated();
                if (isLogged)
                {
                    // This is the first profile read after login, so on a new instance it may
                    // fetch from the API once more.
                    var currentProfile = await GetUserProfileAsync();
                    OnUserCreationSuccess(currentProfile);
                }
                else
                {
                    // The account exists, but the automatic sign-in did not succeed.
                    OnAuthenticationRequired();
                }
            }
            else
            {
                // The error may be null; the event args then carry a null message.
                OnUserCreationFail(response.Error);
            }
        }

        /// <summary>
        /// Invokes the external specified task if not null
        /// </summary>
        /// <param name="externalTask">External task to perform</param>
        /// <returns>Object task</returns>
        protected virtual async Task InvokeExternalTask(Func<Task> externalTask = null)
        {
            if (externalTask != null) // invoke external task
            {
                var task = externalTask.Invoke();
                // A delegate that returns null is treated as having nothing to wait for.
                if (task != null) await task;
            }
        }

        #endregion

        /// <summary>
        /// Retrieves a list of the password policy regexes in the DB
        /// </summary>
        /// <returns></returns>
        public virtual async Task<HttpQueryResponse<IEnumerable<PasswordPolicyRegex>>> GetPasswordPolicyRegexesAsync()
        {
            return await api.GetPasswordPolicyRegexesAsync();
        }

        /// <summary>
        /// Checks if the username already exists
        /// </summary>
        /// <param name="username"></param>
        /// <returns>Whether or not the username exists</returns>
        public virtual async Task<HttpQueryResponse<bool>> CheckIfUsernameExistAsync(string username)
        {
            return await api.CheckIfUsernameExistAsync(username);
        }

        /// <summary>
        /// Send a request that a new password is sent to the email address.
        /// </summary>
        /// <param name="email"></param>
        /// <returns>Whether or not the request was successful</returns>
        public virtual async Task<HttpQueryResponse> SendForgotPasswordRequestAsync(string email, PasswordRecoverySettings settings)
        {
            return await api.SendForgotPasswordRequestAsync(email, settings);
        }

        /// <summary>
        /// Send a request that an Opt-In email is sent.
        /// </summary>
        /// <param name="email"></param>
        /// <returns>Whether or not the request was successful</returns>
        public virtual async Task<HttpQueryResponse> SendCustomerOptInAsync(string email, string postalCode, string stateProvince)
        {
            return await api.SendCustomerOptInAsync(email, postalCode, stateProvince);
        }

        /// <summary>
        /// Returns the session token of the currently logged in user.,
        /// Retreieves new token if there is no token in the cache
        /// </summary>
        /// <param name="expirationTimeInMin">Token expiration to request</param>
        /// <returns>A token object queries results</returns>
        public virtual async Task<ApiToken> GetUserApiTokenAsync(int expirationTimeInMin)
        {
            //get credentials
            var credentials = await GetUserCredentialsAsync();
            // Unlike GetUserTokenAsync, missing credentials throw here instead of returning null.
            if (credentials == null) {
                throw new InvalidCredentialsException("credentials");
            }

            // attempt to gain new token

            var response = await GetCustomerTokenAsync(credentials.Username, credentials.Password, expirationTimeInMin);
            response?.ThrowException();
            // A null response gives a null token.
            return response?.Result;
        }

        /// <summary>
        /// Notifies that authnetication service requires a user to have logged to continue
        /// </summary>
        public virtual void ShowAuthentication()
        {
            NeedAuthentication?.Invoke(this, EventArgs.Empty);
        }
    }
}
