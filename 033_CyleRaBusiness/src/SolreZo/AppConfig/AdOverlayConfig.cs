using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class AdOverlayConfig
    {
        [DataMember]
        public bool IsEnabled { get; set; }

        [DataMember]
        public bool IsRandom { get; set; }

        [DataMember]
        public int CountdownInSeconds { get; set; }

        [DataMember]
        public int DelaysInHours { get; set; }

        [DataMember]
        public System.Collections.Generic.List<AdOverlay> Items { get; set; }
    }
}
