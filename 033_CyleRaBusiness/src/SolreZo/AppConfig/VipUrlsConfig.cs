/*
 * Addresses and switches for VIP pages: detail and perks pages for non-members and members, a
 * referral menu item with its landing page and dashboard, a referral login address, and the
 * interstitial base. There are also two switches: the referral menu, off by default, and instant
 * savings, on by default.
 */
using System.Runtime.Serialization;
using CyleRa.Model;

namespace SolreZo.AppConfig
{
    /// <summary>
    /// VipUrlsConfig
    /// </summary>
    [DataContract]
    public class VipUrlsConfig
    {
        /// <summary>
        /// Non-member and member detail pages default to the same address; set them separately to
        /// split them.
        /// </summary>
        [DataMember]
        public string DetailUrl = @"https://static.sportsnetwork.example/MobileApps/configs/Booking/VIP2018.html";

        [DataMember]
        public string MemberDetailUrl = @"https://static.sportsnetwork.example/MobileApps/configs/Booking/VIP2018.html";

        [DataMember]
        public string PerksUrl = @"http://promotions.teebooking.example/what-are-viperks/?utm_source=gn_mobile_app&utm_medium=menu_link&utm_campaign=viperksapp";

        [DataMember]
        public string MemberPerksUrl = @"http://promotions.teebooking.example/viperks/?utm_source=gn_mobile_app&utm_medium=menu_link&utm_campaign=viperksapp";

        /// <summary>
        /// The referral menu item is off by default, and the referral fields that follow go with
        /// it.
        /// </summary>
        [DataMember]
        public bool GpReferralMenuItemEnabled = false;

        /// <summary>
        /// The product id is held as a string, not a number.
        /// </summary>
        [DataMember]
        public string GpReferralProductIds = "36294642949";

        [DataMember]
        public string GpReferralLandingPageUrl = "http://apps.teebooking.example/gn3/app_webview/interstitial-v2/index.html?price=$99&file=data-gn-uk.json&options=false";

        [DataMember]
        public string GpReferralLandingPageTitle = "Referred by: name";

        [DataMember]
        public string GpReferralLandingPageActionButtonTitle = "JOIN LANREDOR TODAY";

        [DataMember]
        public string GpReferralDashBoardWebViewUrl = "https://rc2-mobile.teebooking.example/my/profile/?site-theme=mobile&site-code=7886#tabReferrals";

        /// <summary>
        /// Uses a named {CHANNELID} token instead of a numbered slot, so passing this string to
        /// string.Format would throw FormatException.
        /// </summary>
        [DataMember]
        public string LanreDorReferralUrl = "https://rc2-mobile.teebooking.example/customer-token/login?returnUrl=/my/profile?site-theme=mobile&site-code={CHANNELID}#tabReferrals";

        [DataMember]
        public string BaseInterstitialUrl = "http://apps.teebooking.example/gn3/app_webview/interstitial-v3/gn-us";

        /// <summary>
        /// On by default.
        /// </summary>
        [DataMember]
        public bool InstantSavingsEnabled = true;

        public VipUrlsConfig()
        {
        }
    }
}
