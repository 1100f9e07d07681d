/*
 * One account balance type in a wallet, identified by an optional byte id, a code and a key, with
 * its amounts as a list of Money that may span several currency codes.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Wallet
{
    [DataContract]
    public class AccountBalanceTypeWallet
    {
        [DataMember]
        public byte? AccountBalanceTypeId { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string AccountBalanceKey { get; set; }

        [DataMember]
        public List<Money> Amounts { get; set; }
    }
}
