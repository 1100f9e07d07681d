using System.Collections.Generic;
using CyleRa.Business.Services.AboutPage.Models;

namespace CyleRa.Model
{
    /// <summary>
    /// About page texts and addresses from the app's configuration file, and the page's rows.
    /// </summary>
    public static class AboutPageConstant
    {
        public static string About { get; private set; } = CyleRaAppConfig.GetConfigValue("About", "aboutTitle");

        public static string TermsOfUseUrl { get; private set; } = CyleRaAppConfig.GetConfigValue("https://www.teetimes.example/terms", "termsOfUseUrl");

        public static string PrivacyPolicyUrl { get; private set; } = CyleRaAppConfig.GetConfigValue("https://www.teetimes.example/privacy", "privacyPolicyUrl");

        public static string SellingPersonalData { get; private set; } = CyleRaAppConfig.GetConfigValue("Do Not Sell My Personal Information", "sellingPersonalDataTitle");

        public static string SellingPersonalDataUrl { get; private set; } = CyleRaAppConfig.GetConfigValue("https://www.teetimes.example/privacy/do-not-sell", "sellingPersonalDataUrl");

        /// <summary>
        /// A new list on every read, so a screen may change its rows freely.
        /// </summary>
        public static IList<AboutPageItem> AboutPageItems => new List<AboutPageItem>
        {
            new AboutPageItem { Title = "Terms of Use", DestinationUrl = TermsOfUseUrl },
            new AboutPageItem { Title = "Privacy Policy", DestinationUrl = PrivacyPolicyUrl },
            new AboutPageItem { Title = SellingPersonalData, DestinationUrl = SellingPersonalDataUrl },
            new AboutPageItem { Title = "Privacy Preferences", Kind = AboutPageItem.Type.SolviTro },
            new AboutPageItem { Title = "Third Party Software", Kind = AboutPageItem.Type.ThirdParty },
            new AboutPageItem { Title = "App Info", Kind = AboutPageItem.Type.AppInfo }
        };
    }
}
