/*
 * Describes a reservation's booking as returned by the check-in status call: cart quantity, counts
 * of players checked in, paid and in total, and a list of Slot entries with each slot's name,
 * payment and check-in flags. The DataMember names fix the serialized key of each property.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cylera.Smart.Play.Model.Data
{
    public class ReservationBookingInfo
    {
        [DataMember(Name = "BookingId")]
        public int BookingId { get; set; }
        
        [DataMember(Name = "CartQuantity")]
        public int CartQuantity { get; set; }
        
        [DataMember(Name = "NumberOfPlayersCheckedIn")]
        public int NumberOfPlayersCheckedIn { get; set; }
        
        [DataMember(Name = "NumberOfPlayersPaid")]
        public int NumberOfPlayersPaid { get; set; }

        [DataMember(Name = "Slots")]
        public IList<Slot> Slots { get; set; }
        
        [DataMember(Name = "TotalNumberOfPlayers")]
        public int TotalNumberOfPlayers { get; set; }
    }

    [DataContract]
    public class Slot
    {
        /// <summary>
        /// Typed as object, so a cart id of any value type can be held.
        /// </summary>
        [DataMember(Name = "CartId")]
        public object CartId { get; set; }
        
        /// <summary>
        /// Nullable, so it can be absent, whereas IsPaid is always true or false.
        /// </summary>
        [DataMember(Name = "CheckedIn")]
        public bool? CheckedIn { get; set; }
        
        [DataMember(Name = "IsPaid")]
        public bool IsPaid { get; set; }
        
        [DataMember(Name = "Name")]
        public string Name { get; set; }
        
        [DataMember(Name = "OrderReference")]
        public string OrderReference { get; set; }
        
        [DataMember(Name = "SlotNumber")]
        public string SlotNumber { get; set; }
    }
}
