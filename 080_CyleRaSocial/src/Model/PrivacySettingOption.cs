/*
 * A data contract for one selectable option of a privacy setting.
 */
using System.Runtime.Serialization;

namespace Cylera.Social.Model
{
    [DataContract]
    public class PrivacySettingOption
    {
		[DataMember]
		public string DataValue { get; set; }

		[DataMember]
		public int SettingDataTypeId { get; set; }

		[DataMember]
		public int SettingDataValueId { get; set; }
    }
}
