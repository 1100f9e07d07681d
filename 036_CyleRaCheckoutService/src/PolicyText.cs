/*
 * Holds a combined policy agreement sentence together with the three separate labels it was built
 * from, so callers can use the whole sentence or each label on its own.
 */
namespace CyleRa.Checkout.Service
{
	public class PolicyText
	{
		public string FullPolicyText { get; set; }
		public string TermsOfUseText { get; set; }
		public string PrivacyPolicyText { get; set; }
		public string CancellationPolicyText { get; set; }

		public PolicyText(string policyText, string termsText, string privacyText, string cancellationPolicyText)
		{
			FullPolicyText = policyText;
			TermsOfUseText = termsText;
			PrivacyPolicyText = privacyText;
			CancellationPolicyText = cancellationPolicyText;
		}
	}
}
