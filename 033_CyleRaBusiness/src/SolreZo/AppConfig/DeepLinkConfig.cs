using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class DeepLinkConfig
    {
        [DataMember]
        public bool IsAffiliateTrackingEnabled { get; set; }

        [DataMember]
        public string AffiliateTrackingPartnerUrl { get; set; }

        [DataMember]
        public long AffiliateTrackingPartnerId { get; set; }
    }
}
