using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class RewardsConfig
    {
        [DataMember]
        public RewardInfoConfigs RewardsInfo { get; set; }

        [DataMember]
        public RewardInfoConfigs TeeTimeCreditInfo { get; set; }

        [DataMember]
        public RewardInfoConfigs WorryFreeInfo { get; set; }

        [DataMember]
        public RewardInfoConfigs CombinedInfo { get; set; }

        [DataMember]
        public string TermsAndConditionTitle { get; set; }

        [DataMember]
        public string TermsAndConditionHtml { get; set; }

        [DataMember]
        public string TermsAndConditionUrl { get; set; }

        [DataMember]
        public int ExpiringThresholdDays { get; set; }
    }
}
