/*
 * Kinds of setting data; the Description attributes are read through reflection and are not part
 * of the data contract.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V1.Models.Customer.Setting
{
    [DataContract]
    public enum SettingDataType
    {
        [EnumMember]
        [System.ComponentModel.Description("Turns a component on or off.")]
        Boolean = 1,

        [EnumMember]
        [System.ComponentModel.Description("Controls visibility of a compoenent.")]
        Visibility = 2
    }
}
