/*
 * Provides the titles, date formats and line builders for the reservation history list. It picks a
 * header by upcoming or past status, a date format by year, and a time-and-golfer line that omits
 * the time for cancelled items.
 */
using System;

namespace CyleRa.Checkout.Service
{
	public static class ReservationHistoryResource
	{
		public static string ReservationHistoryScreenTitle = "Reservations";
		public static string Cancelled = "Cancelled";
		public static string Upcoming = "Upcoming Reservations";
		public static string Past = "Past Reservations";

		public static string HistoryItemDateFormat = "ddd, MMM dd, yyyy";
		public static string OldHistoryItemDateFormat = "yyyy, MMM d";

		public static Func<bool, string> HistoryHeaderText = (isUpcoming) => isUpcoming ? Upcoming : Past;
		public static Func<DateTime, string> HistoryItemDateText = (dateTime) =>
		{
			// A date in the current year uses the weekday format. A date in any other year uses
			// the shorter year-first format.
			var format = (DateTime.Now.Year == dateTime.Year) ? HistoryItemDateFormat : OldHistoryItemDateFormat;
			return dateTime.ToString(format);
		};

		public static Func<DateTime, int?, bool, string> HistoryItemTimeGolferText = (dateTime, playerCount, isCancelled) =>
		{
            string time = dateTime.ToString("t") ?? "";
            string playerCountTextSegment = String.Empty;

			// With a count of 3 and no cancellation, the result is the time followed by ", 3
			// golfers". A null count leaves only the time, or an empty string when the item is
			// cancelled.
			if (playerCount.HasValue)
			{
				var plural = (playerCount > 1) ? "golfers" : "golfer";
				playerCountTextSegment = $", {playerCount} {plural}";
			}
			
			// A cancelled item drops the time, so its text starts with the ", " separator.
			return isCancelled ? playerCountTextSegment : $"{time}{playerCountTextSegment}";
		};
        

		public static string NoReservationsTitle = "No Reservations";
		public static string NoReservationsMessage = "Book a tee time and see them here";
		public static string NoReservationsAction = "Find a tee time";

		public static string LoginToSeeReservationsTitle = "";
		public static string LoginToSeeReservationsMessage = "Log in to see tee time reservations";
		/// <summary>
		/// Copies Login when this class initializes, so a later change to Login is not seen here.
		/// </summary>
		public static string LoginToSeeReservationsAction = TeeTimeCheckoutFlowResource.Login;
	}
}
