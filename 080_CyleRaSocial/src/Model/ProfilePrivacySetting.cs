/*
 * A data contract pairing a privacy setting id with its integer value.
 */
using System.Runtime.Serialization;

namespace Cylera.Social.Model
{
    [DataContract]
    public class ProfilePrivacySetting
    {
        [DataMember]
		public int Id { get; set; }

		[DataMember]
		public int Value{ get; set; }
    }
}
