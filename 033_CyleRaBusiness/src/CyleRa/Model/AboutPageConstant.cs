using System.Collections.Generic;
using CyleRa.Business.Services.AboutPage;
using CyleRa.Business.Services.AboutPage.Models;

namespace CyleRa.Model
{
    /// <summary>
    /// The about page's title and rows; the addresses come from the app's configuration file.
    /// </summary>
    public static class AboutPageConstant
    {
        public static string About = "About";

        public static string SellingPersonalData = "Do Not Sell My Personal Information";

        public static string SellingPersonalDataUrl { get; private set; } = CyleRaAppConfig.GetValue("sellingPersonalDataUrl", false);

        public static string PrivacyPolicyUrl { get; private set; } = CyleRaAppConfig.GetValue("privacyPolicyUrl", false);

        public static string TermsOfUseUrl { get; private set; } = CyleRaAppConfig.GetValue("termsOfUseUrl", false);

        /// <summary>
        /// A new list on each read, so the view model's click hooks never reach an earlier page.
        /// </summary>
        public static IList<AboutPageItem> AboutPageItems => new List<AboutPageItem>
        {
            new AboutPageItem { Title = AboutPageResource.AppVersionCopy(), Kind = AboutPageItem.Type.AppInfo },
            new AboutPageItem { Title = "Privacy Policy", DestinationUrl = PrivacyPolicyUrl },
            new AboutPageItem { Title = "Terms of Use", DestinationUrl = TermsOfUseUrl },
            new AboutPageItem { Title = "Privacy Preferences", DestinationUrl = PrivacyPolicyUrl, Kind = AboutPageItem.Type.SolviTro },
            new AboutPageItem { Title = "Third Party Software", Kind = AboutPageItem.Type.ThirdParty },
        };
    }
}
