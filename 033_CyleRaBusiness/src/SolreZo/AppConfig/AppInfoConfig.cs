using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class AppInfoConfig
    {
        [DataMember]
        public long? MainFacilityId { get; set; }

        [DataMember]
        public string PrivacyPolicyUrl { get; set; }
    }
}
