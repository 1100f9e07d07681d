using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class CheckoutExtraItemConfig
    {
        [DataMember]
        public bool IsEnabled { get; set; }

        [DataMember]
        public string ElectionText { get; set; }

        [DataMember]
        public string PrivacyUrl { get; set; }

        [DataMember]
        public string LinkText { get; set; }
    }
}
