using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class AdOverlay
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public bool IsEnabled { get; set; }

        [DataMember]
        public string Url { get; set; }

        [DataMember]
        public System.Collections.Generic.List<string> Regions { get; set; }
    }
}
