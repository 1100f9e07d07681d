using System.Collections.Generic;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.Common.Models;
using System.Threading.Tasks;

namespace Cylera.Mobile.Services.Authentication.Providers
{
	/// <summary>
	/// Interface providing a list of authentication method to connect to a remote
	/// API server and stay connected. Specific implementations of this
	/// interface will be need depending on the type of connection you are going
	/// to need.
	/// </summary>
	public interface IAuthenticationApiProvider
	{
		/// <summary>
		/// Checks the email status.
		/// </summary>
		/// <returns>The email status.</returns>
		/// <param name="email">Email.</param>
	Task<HttpQueryResponse<EmailStatus>> CheckEmailStatusAsync(string email);

		/// <summary>
		/// Gets the user.
		/// </summary>
		/// <returns>The user.</returns>
		/// <param name="email">Email.</param>
		Task<HttpQueryResponse<UserProfile>> GetUserAsync(string email);

		/// <summary>
		/// Gets an API token.
		/// </summary>
		/// <returns>The API token.</returns>
		/// <param name="email">Email.</param>
		/// <param name="password">Password.</param>
		Task<HttpQueryResponse<ApiToken>> GetNewUserTokenAsync(string email, string password);

		/// <summary>
		/// Validates the user token.
		/// </summary>
		/// <returns>The user token.</returns>
		/// <param name="email">Email.</param>
		/// <param name="token">Token.</param>
		Task<HttpQueryResponse<bool>> ValidateUserTokenAsync(string email, ApiToken token);

		/// <summary>
		/// Gets a guest token.
		/// </summary>
		/// <returns>The guest token.</returns>
		/// <param name="email">Email.</param>
		/// <param name="force">Force a new
		/// token even if you already hold a valid one.</param>
		Task<HttpQueryResponse<ApiToken>> GetGuestTokenAsync(string email, bool force = false);

		/// <summary>
		/// Creates the user.
		/// </summary>
		/// <returns>The user.</returns>
		/// <param name="email">Email.</param>
		/// <param name="password">Password.</param>
		/// <param name="input">Input with all the user data.</param>
		Task<HttpQueryResponse> CreateUserAsync(string email,
		        string password, UserProfile input);

		/// <summary>
		/// Updates the name and phone number.
		/// </summary>
		/// <returns>The name and phone number.</returns>
		/// <param name="email">Email.</param>
		/// <param name="firstName">First name.</param>
		/// <param name="lastName">Last name.</param>
		/// <param name="phoneNumber">Phone number.</param>
        Task<HttpQueryResponse<UserProfile>> UpdateUserNamePhoneAddressAsync(string email,
			      string firstName, string lastName, string phoneNumber, UserProfileAddress address);

		/// <summary>
		/// Updates the user profile.
		/// </summary>
		/// <returns>The updated user profile.</returns>
		/// <param name="userProfile">User Profile to Update.</param>
        Task<HttpQueryResponse<UserProfile>> UpdateUserProfileAsync(  UserProfile userProfile);

		/// <summary>
		/// Gets the password policy regexes.
		/// </summary>
		/// <returns>The password policy regexes.</returns>
        Task<HttpQueryResponse<IEnumerable<PasswordPolicyRegex>>> GetPasswordPolicyRegexesAsync();

		/// <summary>
		/// Checks the username existence.
		/// </summary>
		/// <returns>The username exist.</returns>
		/// <param name="username">Username.</param>
		Task<HttpQueryResponse<bool>> CheckIfUsernameExistAsync(string username);

		/// <summary>
		/// Sends the forgot password request.
		/// </summary>
		/// <returns>The forgot password request.</returns>
		/// <param name="email">Email.</param>
        Task<HttpQueryResponse> SendForgotPasswordRequestAsync(string email, PasswordRecoverySettings settings);

		/// <summary>
		/// Set that the customer has opted in
		/// </summary>
		/// <param name="email">Email.</param>
		/// <param name="postalCode">Postal code.</param>
		/// <param name="stateProvince">State or province.</param>
		Task<HttpQueryResponse> SendCustomerOptInAsync(string email, string postalCode, string stateProvince);

		/// <summary>
		/// Return the api token for the user.
		/// </summary>
		/// <returns>The api token for a user.</returns>
		/// <param name="email">Email.</param>
		/// <param name="password">Password.</param>
		Task<HttpQueryResponse<ApiToken>> GetApiCustomerTokenAsync(string email,string password, int expirationTimeInMin);
	}
}
