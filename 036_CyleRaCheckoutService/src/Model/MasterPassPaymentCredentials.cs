/*
 * Carries the four strings from a MasterPass checkout: OAuth token and verifier, checkout id and
 * URL. The constructor sets all of them together, and the public setters let them be replaced
 * later.
 */
namespace CyleRa.Checkout.Service.Model
{
    public class MasterPassPaymentCredentials
    {
        public string OauthToken { get; set; }
        public string OauthVerifier { get; set; }
        public string CheckoutId { get; set; }
        public string CheckoutUrl { get; set; }

        public MasterPassPaymentCredentials(string oauthToken, string oauthVerifier, string checkoutId, string checkoutUrl)
        {
            this.OauthToken = oauthToken;
            this.OauthVerifier = oauthVerifier;
            this.CheckoutId = checkoutId;
            this.CheckoutUrl = checkoutUrl;
        }
    }
}
