using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class UniversalOptInConfig
    {
        [DataMember]
        public string BusinessId { get; set; }

        [DataMember]
        public string EmailOptInLabelHtml { get; set; }

        [DataMember]
        public string EmailOptInPopUpText { get; set; }
    }
}
