using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class FiltersSponsorConfig
    {
        [DataMember]
        public bool IsEnabled { get; set; }

        [DataMember]
        public string SponsorImageUrl { get; set; }
    }
}
