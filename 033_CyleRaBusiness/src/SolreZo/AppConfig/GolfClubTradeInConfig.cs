using System.Runtime.Serialization;

namespace SolreZo.AppConfig
{
    [DataContract]
    public class GolfClubTradeInConfig
    {
        [DataMember]
        public bool IsEnabled { get; set; }

        [DataMember]
        public string TradeInUrl { get; set; }
    }
}
