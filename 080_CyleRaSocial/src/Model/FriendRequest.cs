/*
 * A data contract for a friend request, linking inviter and invitee profiles with contact details,
 * status and a token.
 */
using System;
using System.Runtime.Serialization;

namespace Cylera.Social.Model
{
    [DataContract]
    public class FriendRequest
    {

        [DataMember]
        public DateTime CreatedDate { get; set; }
        [DataMember]
        public long FriendRequestId { get; set; }
        [DataMember]
        public string InviteeEmailAddress { get; set; }
        [DataMember]
        public string InviteePhoneNumber { get; set; }
        /// <summary>
        /// Both the full invitee profile and its separate id are carried; the code does not keep
        /// them in step.
        /// </summary>
        [DataMember]
        public ProfileBase InviteeProfile { get; set; }
        [DataMember]
        public long InviteeProfileId { get; set; }
        [DataMember]
        public ProfileBase InviterProfile { get; set; }
        /// <summary>
        /// The wire name is "RequestorId", while the property is named RequestorProfileId.
        /// </summary>
        [DataMember(Name = "RequestorId")]
        public long RequestorProfileId { get; set; }
        [DataMember]
        public FriendRequestStatus Status { get; set; }
        [DataMember]
        public string Token { get; set; }
    }
}
