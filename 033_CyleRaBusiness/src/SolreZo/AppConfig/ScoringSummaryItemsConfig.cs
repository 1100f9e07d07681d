using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class ScoringSummaryItemsConfig
    {
        [DataMember]
        public string StrokePlay { get; set; }

        [DataMember]
        public string MatchPlay { get; set; }

        [DataMember]
        public string TeamFourBall { get; set; }

        [DataMember]
        public string TeamFoursome { get; set; }

        [DataMember]
        public string TeamGreensome { get; set; }

        [DataMember]
        public string IndividualSkins { get; set; }

        [DataMember]
        public string TeamSkins { get; set; }

        [DataMember]
        public string StandardStableford { get; set; }

        [DataMember]
        public string ModifiedStableford { get; set; }
    }
}
