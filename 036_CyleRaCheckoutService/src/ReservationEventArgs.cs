using System;

namespace CyleRa.Checkout.Service
{
    /// <summary>
    ///EventArgsf or when dealing with Reservations
    /// </summary>
    public class ReservationEventArgs : EventArgs
    {
        /// <summary>
        /// Which Reservation Id.
        /// </summary>
        public readonly long ReservationId;
        /// <summary>
        /// True if the reservation has been sanitized
        /// </summary>
        public readonly bool IsSanitizedReservation;

        /// <summary>
        /// Constructor takes in the Reservation 
        /// </summary>
        /// <param name="reservationId">The reservation id</param>
        /// <param name="isSanitizedReservation">Whether the reservation has been sanitized</param>
        public ReservationEventArgs(long reservationId, bool isSanitizedReservation = false)
        {
            // The id is stored without validation, so zero or negative ids reach handlers
            // unchanged.
            ReservationId = reservationId;
            // This defaults to false, so callers that omit the argument report an unsanitized
            // reservation.
            IsSanitizedReservation = isSanitizedReservation;
        }
    }
}
