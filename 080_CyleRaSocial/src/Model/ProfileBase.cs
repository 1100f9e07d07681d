/*
 * The base data contract for a profile: ids, type, contact and name fields, location, relationship
 * and flags.
 */
using System.Runtime.Serialization;

namespace Cylera.Social.Model
{
    [DataContract]
    public class ProfileBase
    {
        #region auto-generated properties and backing fields
        [DataMember]
        public long ProfileId { get; set; }
        /// <summary>
        /// The enum travels under the wire name "ProfileTypeId".
        /// </summary>
        [DataMember(Name ="ProfileTypeId")]
        public ProfileType ProfileType { get; set; }
        [DataMember] public long ReferenceId { get; set; }
        [DataMember] public string AvatarUrl { get; set; } 
        [DataMember] public string Email { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string NickName { get; set; }
        [DataMember] public string FirstName { get; set; }
        [DataMember] public string LastName { get; set; }
        [DataMember] public Location Location { get; set; }
        [DataMember] public bool FriendRequestsAccepted { get; set; }
        /// <summary>
        /// The relationship is its own contract with Data, IsException and IsPrivate members rather
        /// than a bare enum.
        /// </summary>
        [DataMember] public ProfileRelationship Relationship { get; set; }       
        [DataMember] public bool IsPrivate { get; set; }
        #endregion
    }
}
