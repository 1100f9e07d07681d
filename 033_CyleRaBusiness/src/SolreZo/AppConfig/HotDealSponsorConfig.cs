using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class HotDealSponsorConfig
    {
        [DataMember]
        public bool IsEnabled { get; set; }

        [DataMember]
        public string ImageUrl { get; set; }
    }
}
