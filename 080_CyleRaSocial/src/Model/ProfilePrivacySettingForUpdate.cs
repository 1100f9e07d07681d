/*
 * A data contract naming a setting id and the chosen value id to apply in an update.
 */
using System.Runtime.Serialization;

namespace Cylera.Social.Model
{
    [DataContract]
    public class ProfilePrivacySettingForUpdate
    {
		[DataMember]
		public int SettingId { get; set; }

		[DataMember]
		public int SettingDataValueId { get; set; }
    }
}
