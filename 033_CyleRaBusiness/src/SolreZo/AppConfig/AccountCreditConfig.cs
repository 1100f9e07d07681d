using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class AccountCreditConfig
    {
        [DataMember]
        public string TermsSummary { get; set; }
    }
}
