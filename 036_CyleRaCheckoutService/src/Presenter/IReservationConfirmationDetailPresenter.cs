/*
 * Asks for one reservation's details through an event, then gets the details, a not-authenticated
 * signal, or an exception.
 */
using System;
using CyleRa.Checkout.Model.Reservation;

namespace CyleRa.Checkout.Service.Presenter
{
    public interface IReservationConfirmationDetailPresenter
	{
		event EventHandler<ReservationEventArgs> QueryReservationDetails;
		void UpdateLoadingUi();
        void OnReservation(ReservationConfirmationDetail details);
		void OnNotAuthenticated();
		void OnException(Exception e);
	}
}
