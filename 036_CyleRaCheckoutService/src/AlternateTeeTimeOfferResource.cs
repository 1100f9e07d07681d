/*
 * Supplies the labels and text builders for an offer to prepay a tee time now at a discount, as
 * opposed to paying the original price later. Callers pass the discount and per-golfer price
 * already formatted as strings. ExpiresText is the only builder that formats a value itself, from
 * a DateTime.
 */
using System;

namespace CyleRa.Checkout.Service
{
	public static class AlternateTeeTimeOfferResource
	{
		public static string ExpireTimeFormat = "t";

		public static string Title = "Prepay & Save";

		public static string RejectTitle = "Original Price";
		public static string RejectAction = "Pay later".ToUpper();
		public static string RejectActionLong = "No thanks, I'll pay later";

		public static string AcceptTitle = "Prepay Price";
		public static string AcceptAction = "Prepay now".ToUpper();
		public static string AcceptActionLong = "Prepay Now";

		public static Func<string, string> OfferBodyText = totalDiscount =>
		{
			return "Gotta play? Prepay to save an extra " + totalDiscount;
		};

		public static Func<string, string> PricePerGolferText = pricePerGolfer =>
		{
			return pricePerGolfer + " / golfer" + "\n" + "Plus taxes and fees";
		};

		public static string Refundable = "Refundable if course is closed due to weather";
		public static string TermsAndConditions = "Full Terms & Conditions at Checkout";

		public static Func<DateTime, string> ExpiresText = dateTime =>
		{
			// ToLocalTime leaves a Local value unchanged and treats an Unspecified one as UTC
			// before converting it. The "t" pattern then gives the current culture's short time.
			string timeString = dateTime.ToLocalTime().ToString(ExpireTimeFormat);
			return "This offer expires at " + timeString;
		};

		public static string ErrorAlternateTeeTimeOffer = "This offer could not be found. Please try again later.";
	}
}
