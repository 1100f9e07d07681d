/*
 * Card entry in a wallet that extends WalletOption with the last four digits, the expiry month and
 * year as plain ints, and a default flag.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Wallet
{
    [DataContract]
    public class CreditCardWalletOption : WalletOption
    {
        [DataMember]
        public string LastFour { get; set; }

        [DataMember]
        public int ExpirationMonth { get; set; }
        
        [DataMember]
        public int ExpirationYear { get; set; }

        [DataMember]
        public bool IsDefault { get; set; }
    }
}
