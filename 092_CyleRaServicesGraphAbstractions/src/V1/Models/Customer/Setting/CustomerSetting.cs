/*
 * A customer's choice for one setting, held as a setting id and a value id, plus a flag marking
 * the default.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V1.Models.Customer.Setting
{
    [DataContract]
    public class CustomerSetting
    {
        [DataMember]
        public int SettingId { get; set; }

        [DataMember]
        public int SettingDataValueId { get; set; }

        [DataMember]
        public bool IsDefault { get; set; }
    }
}
