/*
 * Immutable event payload for adjusting a reservation, holding the reservation id, a player count,
 * a reason id and a modify or cancel message, all fixed at construction.
 */
using System;

namespace CyleRa.Checkout.Service.Presenter
{
    public class AdjustReservationEventArgs : EventArgs
    {
        public readonly long ReservationId;
        public readonly int PlayerCount;
        public readonly string ReasonId;
        public readonly string ModifyCancelMessage;
        public AdjustReservationEventArgs(long reservationId, int playerCount, string reasonId, string modifyCancelMessage)
        {
            this.ReservationId = reservationId;
            this.PlayerCount = playerCount;
            this.ReasonId = reasonId;
            this.ModifyCancelMessage = modifyCancelMessage;
        }
    }
}
