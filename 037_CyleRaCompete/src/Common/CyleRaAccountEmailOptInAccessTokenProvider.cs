/*
 * Holds the email opt-in access token as a settable property with a fixed default value.
 */
using Cylera.Mobile.Services.Common.Providers;

namespace CyleRa.Compete.Common
{
    public class CyleRaAccountEmailOptInAccessTokenProvider : ICyleRaEmailOptInAccessTokenProvider
    {
        public string AccessToken { get; set; } = "YOUR_EMAIL_OPT_IN_ACCESS_TOKEN";
    }
}
