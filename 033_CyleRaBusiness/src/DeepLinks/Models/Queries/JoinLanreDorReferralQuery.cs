/*
 * Holds a parsed referral deep link: the source string passed to the base query, the referrer
 * display text, the referral code, and a landing-page query built from configuration that can be
 * null.
 */
using CyleRa.Business.Services.DeepLinks;
using CyleRa.Mobile.Util.UriQuery.Model;

namespace CyleRa.Business.DeepLinks.Models.Queries
{
    public class JoinLanreDorReferralQuery : UriQuery
    {
        public string ReferredByName { get; set; }
        public string ReferralCode { get; set; }

        public VipLandingQuery ReferralVipLandingPageQuery { get; set; }

        public JoinLanreDorReferralQuery(string source, string referredByName, string referralCode, VipLandingQuery referralVipLandingPageQuery) : base(source)
        {
            this.ReferralCode = referralCode;
            this.ReferredByName = referredByName;
            this.ReferralVipLandingPageQuery = referralVipLandingPageQuery;
        }
    }
}
