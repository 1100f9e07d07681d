/*
 * Declares the REST calls for customer lookup, profile reading and updating, token issuance and
 * validation, account creation, password-policy regexes and forgot-password emails, from which
 * Refit builds an HTTP client. Braces in each route template are filled from same-named
 * parameters, placing them in the path or query string. Parameters marked [Body] are serialized as
 * the request body instead. The methods share no state.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Refit;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.Services.Authentication.Models;
using CyleRa.Mobile.Services.MessageHandler.Refit;

namespace CyleRa.Mobile.Services.AuthenticationServiceRefit
{
	/// <summary>
	/// Interface-level headers are added to every request declared below.
	/// </summary>
	[Headers("Accept: application/json", "AdvancedErrorCodes: true")]
	public interface ICyleRaAuthenticationApiRefit
	{
        [Get("/rest/customers/user-info?q=email&email={customeremail}")]
	    Task<UserInfo> GetCustomerUserInfoByEmailAsync(string customeremail);

	    [Get("/rest/customers/{customeremail}")]
		[CustomerTokenHeader]
		Task<CustomerProfileResponse> GetCustomerAsync(string customeremail, [AliasAs("expand")] ExpandRequest options = null);

	    [Post("/rest/customers/{customeremail}")]
		[CustomerTokenHeader]
		Task UpdateCustomerProfileAsync(string customeremail, [Body] CustomerProfileResponse profile);

	    /// <summary>
	    /// errorIfUserExist defaults to true, so callers that omit it send error-if-exists=true.
	    /// </summary>
	    [Post("/rest/customers/{email}/guest-token?timeout={timeout}&error-if-exists={errorIfUserExist}")]
		Task<string> GetGuestTokenAsync(string email, int timeout, [Body] GuestCredentials credentials, bool errorIfUserExist = true);

	    [Post("/rest/customers/{customeremail}/authentication-token?timeout={timeout}")]
		Task<string> GetCustomerTokenAsync(string customeremail, int timeout, [Body] CustomerCredentials credentials);

	    [Post("/rest/customers/{customeremail}/authentication-token/validate")]
		Task<bool> ValidateCustomerTokenAsync(string customeremail, [Body] string token);

	    [Put("/rest/customers?channelid={channelid}")]
		Task CreateNewCustomer([Body]CustomerProfileNew input, int channelid);

	    [Get("/rest/lookups/password-policy/regex")]
	    Task<IEnumerable<PasswordPolicyRegex>> GetPasswordPolicyRegexes();

	    [Get("/rest/customers/user-info?q=username&id={username}")]
	    Task<UserInfo> GetCustomerUserInfoByUserNameAsync(string username);

	    [Post("/rest/customers/{customeremail}/forgot-password-emails?q=channel&channelid={channelid}")]
	    Task SendForgotPasswordRequest(string customeremail, int channelid, [Body] SendForgotPasswordEmailRequest forgotPasswordRequest);

	}
}
