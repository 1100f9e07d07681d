using System.Collections.Generic;
using System.Runtime.Serialization;
using Cylera.Smart.Play.Model.Data;

namespace Cylera.Smart.Play.Model.DataContracts
{
    /// <summary>
    /// Checks in the given slots of a reservation.
    /// </summary>
    [DataContract]
    public class CheckInReservationRequest
    {
        [DataMember]
        public List<Slot> AvaliableBookingSlots { get; set; }
    }
}
