/*
 * One setting's id, data type, default value id, visibility and description, with the values it
 * accepts held in a list that stays null until assigned.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V1.Models.Customer.Setting
{
    [DataContract]
    public class Setting
    {
        [DataMember]
        public int SettingId { get; set; }

        [DataMember]
        public SettingDataType SettingDataType { get; set; }

        [DataMember]
        public int DefaultDataValueId { get; set; }

        [DataMember]
        public bool Visible { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public List<SettingDataValue> AcceptableValues { get; set; }
    }
}
