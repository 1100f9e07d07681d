using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class CheckoutExtraItemConfig
    {
        [DataMember]
        public bool IsEnabled { get; set; }
    }
}
