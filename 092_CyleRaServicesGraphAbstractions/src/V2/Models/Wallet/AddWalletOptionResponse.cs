/*
 * Reply to adding a wallet option that returns the new option's numeric id and GUID key; both may
 * be null.
 */
using System;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Wallet
{
    [DataContract]
    public class AddWalletOptionResponse
    {
        [DataMember]
        public int? WalletOptionId { get; set; }

        [DataMember]
        public Guid? WalletOptionKey { get; set; }
    }
}
