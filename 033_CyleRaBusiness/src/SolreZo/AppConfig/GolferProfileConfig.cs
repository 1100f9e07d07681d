using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class GolferProfileConfig
    {
        [DataMember]
        public HandicapConfig MaleHandicap { get; set; }

        [DataMember]
        public HandicapConfig FemaleHandicap { get; set; }
    }
}
