/*
 * A customer's wallet: an optional wallet key, a list of credit card options and a list of account
 * balances per balance type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Wallet
{
    [DataContract]
    public class CustomerWallet
    {
        [DataMember]
        public Guid? WalletKey { get; set; }

        [DataMember]
        public List<CreditCardWalletOption> CreditCards { get; set; }

        [DataMember]
        public List<AccountBalanceTypeWallet> AccountBalances { get; set; }
    }
}
