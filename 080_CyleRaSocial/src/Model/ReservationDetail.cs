/*
 * A data contract for a reservation: its facility, player count, id, optional status, time and
 * group flag.
 */
using System.Runtime.Serialization;
using System;

namespace Cylera.Social.Model
{
    [DataContract]
    public class ReservationDetail
    {
        #region auto-generated properties and backing fields
        /// <summary>
        /// Sent under the wire name "Facility", while the property is named FacilityDetail.
        /// </summary>
        [DataMember(Name = "Facility")]
        public FacilityDetail FacilityDetail{ get; set; }
        [DataMember(Name = "Players")]
        public int Players{ get; set; }                        
        [DataMember(Name = "ReservationID")]
        public int ReservationID{ get; set; }                        
        /// <summary>
        /// The status is nullable, so a reservation with no status value is represented as null
        /// rather than a default member.
        /// </summary>
        [DataMember(Name = "Status")]
        public ReservationStatus?  Status{ get; set; }
        [DataMember(Name = "Time")] 
        public DateTime Time{ get; set; }        
        [DataMember(Name = "IsGroupReservation")]
         public bool IsGroupReservation{ get; set; }
        #endregion
    }
}
