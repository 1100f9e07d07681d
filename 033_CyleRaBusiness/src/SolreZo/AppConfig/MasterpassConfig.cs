using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class MasterpassConfig
    {
        [DataMember]
        public bool IsEnabled { get; set; }

        [DataMember]
        public bool IsShowAd { get; set; }

        [DataMember]
        public string AdOpenUrl { get; set; }

        [DataMember]
        public string CheckoutCallbackUrlDroid { get; set; }

        [DataMember]
        public string CheckoutCallbackUrliOS { get; set; }
    }
}
