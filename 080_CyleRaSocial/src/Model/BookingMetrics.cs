/*
 * A data contract of reservation and round counts for a profile, each an integer that defaults to
 * zero when absent.
 */
using System;
using System.Runtime.Serialization;

namespace Cylera.Social.Model
{
    [DataContract]
    public class BookingMetrics
    {
        #region auto-generated properties and backing fields
        /// <summary>
        /// It is still marked DataMember, so it is still serialized and read alongside
        /// TotalRoundsBooked.
        /// </summary>
        [DataMember]
        [Obsolete("Use `TotalRoundsBooked` instead")]
        public int RoundsBooked { get; set;}        
        /// <summary>
        /// The child and invited counts sit beside the totals as separate fields; the code does not
        /// relate them to each other.
        /// </summary>
        [DataMember]
        public int ChildReservationRoundsBooked { get; set;}
        [DataMember]
        public int ChildReservationsBooked { get; set;}
        [DataMember]
        public int InvitedReservationsPlayed { get; set;}
        [DataMember]
        public int InvitedRoundsPlayed { get; set;}
        [DataMember]
        public int TotalReservationsBooked { get; set; }
        [DataMember]
        public int TotalRoundsBooked { get; set; }
        #endregion        
    }
}
