using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class HandicapConfig
    {
        [DataMember]
        public double Default { get; set; }

        [DataMember]
        public double Maximum { get; set; }
    }
}
