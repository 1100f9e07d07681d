using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class MiscConfig
    {
        [DataMember]
        public string GreetingNamePlaceholder { get; set; }
    }
}
