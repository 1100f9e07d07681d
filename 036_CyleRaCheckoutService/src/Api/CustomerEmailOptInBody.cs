/*
 * Email opt-in request body; Refit's AliasAs sends AccessToken under the name access_token when it
 * is written as form or query data.
 */
using Refit;

namespace CyleRa.Checkout.Service.Api
{
    public class CustomerEmailOptInBody
    {
        public string Email { get; set; }

        [AliasAs("access_token")]
        public string AccessToken { get; set; }

        public CustomerEmailOptInBody(string email, string accessToken)
        {
            this.Email = email;
            this.AccessToken = accessToken;
        }
    }
}
