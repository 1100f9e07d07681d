/*
 * Requests reservation history with a bool argument, then receives the collection, an
 * authentication demand, or an exception. It also fetches sanitized reservations for an email
 * asynchronously.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Checkout.Model.Reservation;
using Cylera.Mobile.Services.Common.EventArguments;

namespace CyleRa.Checkout.Service.Presenter
{
  public interface IReservationHistoryPresenter
	{
		event EventHandler<BoolEventArgs> QueryReservationHistory;
		void UpdateLoadingUi();
		void RequireAuthentication();
        void UpdateReservationHistoryUi(ReservationConfirmationCollection data);
		void OnException(Exception e);
		Task<IList<ReservationConfirmation>> GetSanitizedReservations(string emailAddress);
	}
}
