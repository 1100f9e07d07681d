/*
 * Base wallet option with an integer id and an optional GUID key; CreditCardWalletOption extends
 * it.
 */
using System;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Wallet
{
    [DataContract]
    public class WalletOption
    {
        [DataMember]
        public int WalletOptionId { get; set; }

        [DataMember]
        public Guid? WalletOptionKey { get; set; }
    }
}
