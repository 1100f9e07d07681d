/*
 * Holds a full policy sentence together with the separate policy texts it contains. The
 * constructor takes them by position, in the same order as the properties are declared, and every
 * property can still be set afterwards.
 */
namespace CyleRa.Business.Resources
{
    public class OnlineStorePolicyText
    {
        public string FullPolicyText { get; set; }

        public string TermsOfUseText { get; set; }

        public string PrivacyPolicyText { get; set; }

        public string MembershipTermsText { get; set; }

        public string MembershipCancellationPolicyText { get; set; }

        public OnlineStorePolicyText(string fullPolicyText, 
            string termsText, 
            string privacyText,
            string membershipTermsText,
            string membershipCancellationPolicyText)
        {
            FullPolicyText = fullPolicyText;
            TermsOfUseText = termsText;
            PrivacyPolicyText = privacyText;
            MembershipTermsText = membershipTermsText;
            MembershipCancellationPolicyText = membershipCancellationPolicyText;
        }
    }
}
