using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class RewardInfoConfigs
    {
        [DataMember]
        public string Url { get; set; }

        [DataMember]
        public int Height { get; set; }

        [DataMember]
        public string Title { get; set; }
    }
}
