/*
 * A data contract for a privacy setting with its description, ids and the list of options it
 * allows.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cylera.Social.Model
{
    [DataContract]
    public class PrivacySetting
    {
		[DataMember]
		public string Description { get; set; }

		[DataMember]
		public int SettingDataTypeId { get; set; }

		[DataMember]
		public int SettingDefaultValueId { get; set; }

		[DataMember]
		public int SettingId { get; set; }

		/// <summary>
		/// This property has no DataMember attribute, so the data contract serializer neither
		/// writes nor reads it.
		/// </summary>
		public int UserSelectedValue { get; set; }

        [DataMember]
        public List<PrivacySettingOption> SettingOptions { get; set; }
    }
}
