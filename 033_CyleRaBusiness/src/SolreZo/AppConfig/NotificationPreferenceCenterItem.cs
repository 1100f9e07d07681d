using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class NotificationPreferenceCenterItem
    {
        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public string SubTitle { get; set; }

        [DataMember]
        public bool DefaultValue { get; set; }
    }
}
