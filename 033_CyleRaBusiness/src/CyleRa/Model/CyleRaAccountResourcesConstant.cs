using System.Collections.Generic;
using System.Linq;

namespace CyleRa.Model
{
    /// <summary>
    /// Account texts and addresses from the app's configuration file: the benefits listed on the
    /// log-in screen, the account page and the terms shown on account creation.
    /// </summary>
    public static class CyleRaAccountResourcesConstant
    {
        public static string AccountDataUrl { get; private set; } = CyleRaAppConfig.GetConfigValue("https://www.teetimes.example/account", "accountDataUrl");

        public static string TermsAndPrivacyHtml { get; private set; } = CyleRaAppConfig.GetConfigValue(string.Empty, "termsAndPrivacyHtml");

        /// <summary>
        /// The children of the loginViewBenefits section, in file order; empty when it is absent.
        /// </summary>
        public static IEnumerable<string> LoginViewBenefits { get; private set; } =
            CyleRaAppConfig.GetSection("loginViewBenefits")?.GetChildren().Select(c => c.Value).ToList() ?? new List<string>();
    }
}
