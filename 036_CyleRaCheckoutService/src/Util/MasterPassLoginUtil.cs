/*
 * Builds the HTML page that starts the MasterPass lightbox checkout, and reads the payment
 * credentials back from the callback URL. BuildMasterPassLightBoxPage fills a template's
 * double-brace placeholders with script URLs and the values from a MasterPassAppAuthentication.
 * ParseCredentials then pulls the OAuth token, verifier, checkout resource URL and checkout id out
 * of the page URL the lightbox returns to. The delegate fields are public and assignable, so
 * replacing one changes its behavior for every caller.
 */
using System;
using System.Text.RegularExpressions;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Service.Model;

namespace CyleRa.Checkout.Service.Util
{
    public static class MasterPassLoginUtil
    {
        public static string MasterPassLightBoxBaseUrl = "https://masterpass.com";
        /// <summary>
        /// Template placeholders are replaced by literal string matching in
        /// BuildMasterPassLightBoxPage; each must appear exactly in this form.
        /// </summary>
        public static string MasterPassLightBoxHtml = @"
        <html><head>
            <script type=""text/javascript"" src=""{{jqueryFileUrl}}""></script>
            <script type=""text/javascript"" src=""{{clientScriptUrl}}""></script>
        </head><body><script>
        $(function() {
            MasterPass.client.checkout({
                ""requestToken"": ""{{requestToken}}"",
                ""callbackUrl"": ""{{callbackUrl}}"",
                ""merchantCheckoutId"": ""{{merchantCheckoutId}}"",
                ""allowedCardTypes"": ""{{allowedCardTypes}}"",
                ""version"": ""{{version}}""
            });
        });
        </script></body></html>";

        public static string MasterPassJqueryUrl = @"https://ajax.googleapis.com/ajax/libs/jquery/1.10.2/jquery.min.js";
        public static string MasterPassClientScriptUrl = @"https://static.masterpass.com/dyn/js/switch/integration/MasterPass.client.js";

        public static Func<string, string> UnescapeUrl = Uri.UnescapeDataString;
        /// <summary>
        /// Returns capture group 1 of the first match, or an empty string when nothing matches, so
        /// every pattern passed in needs one capturing group.
        /// </summary>
        public static Func<string, string, string> ExtractSingleStringPattern = (source, pattern) =>
        {
            var items = Regex.Matches(source, pattern);
            return items.Count > 0 ? items[0].Groups[1].Value : string.Empty;
        };

        public static string BuildMasterPassLightBoxPage(
            MasterPassAppAuthentication authentication,
            string htmlTemplate = null,
            string masterPassScriptUrl = null,
            string jqueryFileUrl = null)
        {
            // A blank argument falls back to the matching static default, so callers may pass only
            // the authentication.
            if (string.IsNullOrWhiteSpace(htmlTemplate)) {
                htmlTemplate = MasterPassLightBoxHtml;
            }

            if (string.IsNullOrWhiteSpace(masterPassScriptUrl)) {
                masterPassScriptUrl = MasterPassClientScriptUrl;
            }

            if (string.IsNullOrWhiteSpace(jqueryFileUrl)) {
                jqueryFileUrl = MasterPassJqueryUrl;
            }

            // authentication must not be null. A null authentication value passed to
            // string.Replace removes its placeholder, leaving an empty JavaScript string.
            var lightBoxHtml = htmlTemplate
                .Replace("{{jqueryFileUrl}}", jqueryFileUrl)
                .Replace("{{clientScriptUrl}}", masterPassScriptUrl)
                .Replace("{{requestToken}}", authentication.RequestToken)
                .Replace("{{callbackUrl}}", authentication.CallbackUrl)
                .Replace("{{merchantCheckoutId}}", authentication.CheckoutIdentifier)
                .Replace("{{allowedCardTypes}}", authentication.AcceptedCards)
                .Replace("{{version}}", authentication.Version);

            return lightBoxHtml;
        }

        public static MasterPassPaymentCredentials ParseCredentials(string pageUrl)
        {
            MasterPassPaymentCredentials paymentCredentials = null;
            // The leading \b stops matches inside longer keys such as "my_oauth_token", and [^&]+
            // stops at the next query parameter. Values are returned still URL-encoded.
            var oauthToken = ExtractSingleStringPattern(pageUrl, "\\boauth_token=([^&]+)");
            // Token, verifier and resource URL are each required in turn, and null is returned if
            // any is missing. The checkout id is optional and becomes an empty string when absent,
            // e.g. "?oauth_token=a&oauth_verifier=b&checkout_resource_url=c" yields credentials
            // with checkout id "".
            if (!string.IsNullOrWhiteSpace(oauthToken)) {
                var oauthVerifier = ExtractSingleStringPattern(pageUrl, "\\boauth_verifier=([^&]+)");
                if (!string.IsNullOrWhiteSpace(oauthVerifier)) {
                    var checkoutResourceUrl = ExtractSingleStringPattern(pageUrl, "\\bcheckout_resource_url=([^&]+)");
                    if (!string.IsNullOrWhiteSpace(checkoutResourceUrl)) {
                        var checkoutId = ExtractSingleStringPattern(pageUrl, "\\bcheckoutId=([^&]+)");
                        paymentCredentials = new MasterPassPaymentCredentials(
                            oauthToken, oauthVerifier, checkoutId, checkoutResourceUrl);
                    }
                }
            }

            return paymentCredentials;
        }
    }
}
