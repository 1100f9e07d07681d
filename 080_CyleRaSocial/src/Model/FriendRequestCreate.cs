/*
 * A data contract sent to create a friend request: its type, invitee contact, inviter id and a
 * name.
 */
using System.Runtime.Serialization;

namespace Cylera.Social.Model
{
    [DataContract]
    public class FriendRequestCreate
    {
        #region auto-generated properties, fields

		/// <summary>
		/// The enum is serialized under the wire name "FriendRequestType", not "Type".
		/// </summary>
		[DataMember(Name ="FriendRequestType")]
        public FriendRequestCreateTypeEnum Type { get; set; }

        /// <summary>
        /// email or phone number
        /// </summary>
        [DataMember(Name="Invitee")]
        public string InviteeInfo { get; set; }

        [DataMember]
        public long InviterProfileId { get; set; }

        [DataMember]
        public string Name { get; set; }
        #endregion
    }
}
