/*
 * A data contract carrying the profile fields sent in an update, including attributes as name and
 * value strings.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Cylera.Social.Model
{
    [DataContract]
    public class ProfileUpdateInfo
    {
        [DataMember]
        public string AvatarUrl { get; set; }
        [DataMember]
        public string Biography { get; set; }
        [DataMember]
        public string NickName { get; set; }
        [DataMember]
        public IList<ProfileAttribute> ProfileAttributes { get; set; }
    }
}
