/*
 * VIP membership settings held as public serialized fields: switches, legal and marketing copy,
 * help addresses, popup timing, a country list, the landing-page action text and colour, texts for
 * the unsupported-country dialog, and a web redirect. The empty constructor adds nothing beyond
 * the field initializers.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using CyleRa.Mobile.Util.DeepLinks;
using CyleRa.Model;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class VipConfig
    {
        [DataMember]
        public bool IsEnabled = true;

        /// <summary>
        /// Plain text with no format slots, unlike the product copy in VipIdsConfig.
        /// </summary>
        [DataMember]
        public string CancellationPolicy = "You may cancel Your VIP Membership any time within the first thirty (30) days after Your VIP Membership purchase by calling the VIP Golfer Care number at 800-555-0100 and requesting a membership cancellation; provided that You have not made an eligible CyleRa reservation or used any Program benefits since the date of Your VIP Membership purchase. If You cancel within thirty (30) days of purchasing Your VIP Membership and You have not made an eligible CyleRa reservation and have not used any Program benefits since the date of Your VIP Membership purchase, CyleRa will refund Your VIP Membership Fee in full. In the event, You purchase a VIP Membership along-side a CyleRa reservation and have not used any Program benefits since the date of such purchase, CyleRa will refund Your VIP Membership Fee in full. Other than the cancellation options outlined above, the VIP Membership is non-cancellable and non-refundable during the membership period.";

        [DataMember]
        public string CustomerServicePhoneNumberUs = "1-800-555-0100";

        [DataMember]
        public string FeaturesSummary = "No fees, more rewards";

        [DataMember]
        public string TermsAndConditions = "I agree to the CyleRa VIP Terms and Conditions. CyleRa VIP memberships automatically renew every year. If you do not wish to auto renew, please contact us at 1(800)-555-0101.";

        [DataMember]
        public string TermsUrl = "https://www.teebooking.example/vip/terms-and-conditions";

        [DataMember]
        public string LanreDorBenefitsImageUrl = "http://apps.teebooking.example/gn3/images/common/subscription_lanredor_benefits.jpg";
        
        [DataMember]
        public string FaqUrl = "https://www.teebooking.example/vip/faqs";

        /// <summary>
        /// The popup switch is on by default; the two hour values below set its quiet periods.
        /// </summary>
        [DataMember]
        public bool IsPopupEnabled = true;

        /// <summary>
        /// Hours; the defaults are 24 for the short period and 72 for the long one, that is, one
        /// day and three days.
        /// </summary>
        [DataMember]
        public int SilentPopupShortHours = 24;

        [DataMember]
        public int SilentPopupLongHours = 72;

        /// <summary>
        /// Two-letter country codes. The default is an array, so this IList is fixed-size and
        /// calling Add throws NotSupportedException until the list is replaced.
        /// </summary>
        [DataMember]
        public IList<string> CountryAvailability = new[] {"US", "CA"};

        [DataMember]
        public string VipLandingPagePrimaryActionText = "Become a Member";

        /// <summary>
        /// A hex colour string with a leading #.
        /// </summary>
        [DataMember]
        public string VipLandingPagePrimaryActionHexColor = "#69A536";

        /// <summary>
        /// This and the message below are read from CyleRaVipConstant when the object is built,
        /// so changing the constant changes the default.
        /// </summary>
        [DataMember]
        public string UnsupportedCountryDialogErrorTitle = CyleRaVipConstant.UnsupportedCountryDialogErrorTitle;

        [DataMember]
        public string UnsupportedCountryDialogErrorMessage = CyleRaVipConstant.UnsupportedCountryDialogErrorMessage;

        /// <summary>
        /// The redirect is off by default; the address and title below belong with it.
        /// </summary>
        [DataMember]
        public bool WebRedirectEnabled = false;

        [DataMember]
        public string WebRedirectUrl = "https://www.memberclub.example";

        [DataMember]
        public string WebRedirectTitle = "LANREDOR";

        public VipConfig()
        {
        }
    }
}
