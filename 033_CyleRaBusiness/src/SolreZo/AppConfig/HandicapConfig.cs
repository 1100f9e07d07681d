using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class HandicapConfig
    {
        [DataMember]
        public float Default { get; set; }

        [DataMember]
        public float Maximum { get; set; }
    }
}
