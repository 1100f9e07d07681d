/*
 * Provides the text for the reservation detail screen: section headers, pricing labels,
 * cancellation and modification messages, and builders for the per-player price line, invite copy,
 * modify copy and a share message. Many labels are copied from TeeTimeCheckoutFlowResource or
 * ReservationHistoryResource when this class initializes, so later changes to those source fields
 * do not reach the copies. ShareMessage, by contrast, reads BrandName on every call. It builds its
 * text from the reservation's invoice and a facility name found through a chain of fallbacks.
 */
using Cylera.Mobile.Services.Common.Resources;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.Reservation;
using CyleRa.Checkout.Service.Util;
using System;

namespace CyleRa.Checkout.Service
{
	public static class ReservationHistoryDetailResource
	{
		public static string ReservationDetailScreenTitle = "Reservation";

		public static string DirectionsBtnLabel = "Get Directions";

		/// <summary>
		/// Copied from ReservationHistoryResource when this class initializes, so the history list
		/// and the detail screen start with the same word. Reassigning either field afterwards does
		/// not update the other.
		/// </summary>
		public static string Cancelled = ReservationHistoryResource.Cancelled;

        public static string InviteToPlaySectionHeader = "Golf with Friends";
        public static string AdWebViewHeader = "Explore these deals from our partners";
		public static string PricingSectionHeader = "Pricing";

		public static string NotesAndPoliciesSectionHeader = "Notes & Policies";
        /// <summary>
        /// The interpolation runs once, during static initialization. A BrandName assigned after
        /// that point will not appear in this text.
        /// </summary>
        public static string PurchaseVipText = $"Want to save on every future round? Become a {TeeTimeCheckoutFlowResource.BrandName} VIP!";
		public static string GreenFees = TeeTimeCheckoutFlowResource.GreenFees;
		public static string Taxes = "Taxes";
		public static string ConvFees = TeeTimeCheckoutFlowResource.ConvenienceFeeLabel;
		public static string GrandTotal = TeeTimeCheckoutFlowResource.GrandTotal;
		public static string DueAtCourse = TeeTimeCheckoutFlowResource.DueAtCourse;
		public static string Paid = "Paid";
		public static string Share = TeeTimeCheckoutFlowResource.Share;

		public static string SelectCancellationReason = "Select a reason for the cancellation";
		public static string ModifyReservationTitle = "Select number of golfers";
		public static string ModificationsCustomerServiceCopy = ModuleResources.ToLocalBrand("Please note that convenience fees and Hot Deals tee times are non-refundable unless the course is closed due to weather.\n\nIf you are cancelling a non Hot Deals tee time, please refer to the cancellation policy to see if you are subject to a no show charge. If you are eligible for a refund, please allow 7-10 business days for processing.");

        public static string ModifyRoundConfirmAlert = ModuleResources.ToLocalBrand("Please note that convenience fees and Hot Deals tee times are non-refundable unless the course is closed due to weather.\n\nIf you are cancelling a non Hot Deals tee time, please refer to the cancellation policy to see if you are subject to a no show charge. If you are eligible for a refund, please allow 7-10 business days for processing.");

        public static string CancelRoundConfirmAlert = ModuleResources.ToLocalBrand("Please note that convenience fees and Hot Deals tee times are non-refundable unless the course is closed due to weather. \n\n If you are cancelling a non Hot Deals tee time, please refer to the cancellation policy to see if you are subject to a no show charge. If you are eligible for a refund, please allow 7-10 business days for processing.");

        public static string MasterPassCopy = "Book your next round with Mastercard";

		/// <summary>
		/// Chooses "Players" only for counts above one, so 0 or 1 gives "Player". For example, 2
		/// players with a price of 25 gives "(2 Players X " plus the FormatMoneyUtil result for
		/// that currency, followed by ")".
		/// </summary>
		public static Func<int, string, decimal, string> GetPlayerPriceBreakDown = (playerCount, currencyCode, price) =>
		{
            var playerText = playerCount > 1 ? "Players" : "Player";
            string formattedPrice = FormatMoneyUtil.Format(currencyCode, price);
			return $"({playerCount} {playerText} X {formattedPrice})";
		};

        public static string UnmodifiableReservation = "This reservation cannot be modified.";
		public static string ReservationIsCancelled = "This reservation has been cancelled.";

        public static string ModifyAction = "Modify";
        public static string ModifyReservationAction = "Modify Reservation";

        public static string RequestToCancelAction = "Request Cancel";

		public static string CancelRequestSubmitted = "Your cancellation request has been successfully submitted. Please allow up to one hour for this cancellation to be updated at the golf course.";
		public static string CancelRequestSubmittedTitle = "Cancellation request submitted";

		public static string ReservationWasModified = "The numbers of golfers in your reservation was updated successfully.";

        public static Func<int,string> InviteToPlayCopy = (inviteCount) =>
        {
            string availableCopy = $"Invite up to {inviteCount} more friends to share this round of golf with you. Invites will be sent to the users you request and you will be updated in your Activity feed when they accept your invitation.";
            return availableCopy;
        };
        public static Func<int, string> ModifyReservationsCopy = (numberOfPlayers) =>
        {
            string copy = $"Your current reservation is for {numberOfPlayers} golfers. To modify the number of golfers in your reservation, select the number of golfers you wish to have in your reservation. Please note that your request is based on tee time availability.";
            return copy;
        };

		/// <summary>
		/// Returns a Tuple whose first item is the share subject and whose second item is the body
		/// text.
		/// </summary>
		public static Func<ReservationConfirmation, string, Tuple<string, string>> ShareMessage = (reservation, facilityName) =>
		{
			string subject = $"I just booked a round on {TeeTimeCheckoutFlowResource.BrandName}";

			// add player count
            TeeTimeInvoice invoice = reservation.Invoice;
			// Reads reservation.Invoice directly, so the reservation and its Invoice must be
			// present for the later steps to run.
			int playerCount = invoice.PlayerCount;
			// A count of 1 is written out as "one". Any other count becomes, for example, "4
			// players".
			string playerText = (playerCount == 1) ? "one" : $"{playerCount} players";

			// add reservation date
			string reservationDay = invoice.Time.ToString("ddd MMM dd");
			// Uses the culture's short time pattern. The day line above uses an abbreviated
			// weekday and month with a two-digit day.
			string reservationTime = invoice.Time.ToString("t");

			// append facility name, try to find facility name by all means
            if(String.IsNullOrWhiteSpace(facilityName))
            {
                // The first fallback is the expanded facility's name. If that is missing,
                // String.Empty keeps facilityName non-null for the next check.
                facilityName = reservation?.ExpandedFacility?.Name ?? String.Empty;
                // The last fallback applies only to the ReservationConfirmationDetail subtype,
                // which carries a Facility. If every source is blank, the sentence is built with
                // an empty facility name.
                if(String.IsNullOrWhiteSpace(facilityName) && reservation is ReservationConfirmationDetail)
                {
                    facilityName = ((ReservationConfirmationDetail)reservation).Facility.Name;
                }
            }
            string copy = $"I booked a round at {facilityName} for {playerText} on {reservationDay} at {reservationTime} through the {TeeTimeCheckoutFlowResource.BrandName} mobile app.";

			return new Tuple<string, string>(subject, copy);
		};
    }
}
