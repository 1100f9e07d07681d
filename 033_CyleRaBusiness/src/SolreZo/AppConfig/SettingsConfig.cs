using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class SettingsConfig
    {
        [DataMember]
        public bool IsInboxDisabled { get; set; }

        [DataMember]
        public string UnitOfMeasureDefault { get; set; }

        [DataMember]
        public System.Collections.Generic.List<NotificationPreferenceCenterItem> NotificationCenterItems { get; set; }
    }
}
