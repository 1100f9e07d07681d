/*
 * Request body carrying an email address and an access token; Refit serializes the token under the
 * name access_token.
 */
using Refit;

namespace CyleRa.Mobile.Services.AuthenticationServiceRefit
{
    public class CustomerEmailOptInBody
    {
        public string Email { get; set; }

        [AliasAs("access_token")]
        public string AccessToken { get; set; }

        public CustomerEmailOptInBody(string email, string accessToken)
        {
            Email = email;
            AccessToken = accessToken;
        }
    }
}
