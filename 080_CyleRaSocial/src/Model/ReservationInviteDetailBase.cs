/*
 * Base contract for reservation invites: invite id, inviter profile and id, reservation id and
 * reservation detail.
 */
using System.Runtime.Serialization;

namespace Cylera.Social.Model
{
    [DataContract]
    public class ReservationInviteDetailBase
    {
        #region auto-generated properties, fields
        [DataMember]
        public int InviteId { get; set; }
        [DataMember]
        public ProfileDetails InviterProfile { get; set; }
        [DataMember]
        public int InviterProfileId { get; set; }
        [DataMember]
        public int ReservationId { get; set; }
        /// <summary>
        /// Sent under the wire name "Reservation".
        /// </summary>
        [DataMember(Name = "Reservation")]
        public ReservationDetail ReservationDetail { get; set; }
        #endregion
    }
}
