using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class AlternateTeeTimesConfig
    {
        [DataMember]
        public bool IsEnabled { get; set; }
    }
}
