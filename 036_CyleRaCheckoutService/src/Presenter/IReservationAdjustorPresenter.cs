/*
 * Raises events to load cancellation reasons and to adjust a reservation, then receives the
 * reasons, the change result with a player count, or an exception.
 */
using System;
using System.Collections.Generic;
using CyleRa.Checkout.Model.Reservation;

namespace CyleRa.Checkout.Service.Presenter
{
	public interface IReservationAdjustorPresenter
	{
        event EventHandler GetCancellationReasons;
        event EventHandler<AdjustReservationEventArgs> AdjustReservation;
        void UpdateLoadingUi();
        void OnGetCancellationReasonsResult(IList<CancellationReason> reasons);
        void OnAdjustReservationResult(ReservationDetailChange detailChange, int playerCount);
        void OnException(Exception e);
	}
}
