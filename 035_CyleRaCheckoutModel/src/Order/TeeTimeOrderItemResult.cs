/*
 * Tee-time item result that adds the reservation confirmation for the booking.
 */
using CyleRa.Checkout.Model.Reservation;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Order
{
    [DataContract]
    public class TeeTimeOrderItemResult : OrderItemResult
    {
        [DataMember]
        public ReservationConfirmation ReservationConfirmation { get; set; }
    }
}
