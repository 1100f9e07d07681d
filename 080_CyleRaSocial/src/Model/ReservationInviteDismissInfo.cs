/*
 * A data contract carrying a single dismissed flag for a reservation invite.
 */
using System.Runtime.Serialization;

namespace Cylera.Social.Model
{
    [DataContract]
    public class ReservationInviteDismissInfo
    {
        [DataMember]
        public bool DismissedStatus { get; set; }
    }
}
