/*
 * One allowed value of a setting: an id, its description and the data type it belongs to.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V1.Models.Customer.Setting
{
    [DataContract]
    public class SettingDataValue
    {
        [DataMember]
        public SettingDataType DataType { get; set; }

        [DataMember]
        public int SettingDataValueId { get; set; }

        [DataMember]
        public string Description { get; set; }
    }
}
