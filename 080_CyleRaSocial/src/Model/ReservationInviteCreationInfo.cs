/*
 * A data contract for inviting people to a reservation, by friend profile ids and by email
 * addresses.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;


namespace Cylera.Social.Model
{
    [DataContract]
    public class ReservationInviteCreationInfo
    {
        [DataMember]
        public IList<long> Friends { get; set; }
        [DataMember]
        public long RequestorId { get; set; }
        [DataMember]
        public long ReservationId { get; set; }
        [DataMember]
        public IList<string> EmailAddresses { get; set; }

    }
}
