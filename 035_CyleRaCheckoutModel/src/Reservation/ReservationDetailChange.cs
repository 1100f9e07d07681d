/*
 * Data contract carrying a single message about a reservation change.
 */
using System.Runtime.Serialization;
namespace CyleRa.Checkout.Model.Reservation
{
    [DataContract]
    public class ReservationDetailChange
    {
        [DataMember]
        public string Message { get; set; }
    }
}
