/*
 * Data contracts for an account's balance history: a current Balance with a currency code and an
 * amount, plus the list of transactions that changed it, each recording the balance before and
 * after the change.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model
{
    [DataContract]
    public class AccountBalanceHistory
    {
        [DataMember(Name = nameof(Balance))]
        public Balance Balance { get; set; }
        /// <summary>
        /// Serialized under the wire name "Transactions", not under the property name.
        /// </summary>
        [DataMember(Name = "Transactions")]
        public IList<AccountBalanceTransaction> AccountBalanceTransactions { get; set; }
    }

    [DataContract]
    public class Balance
    {
        [DataMember(Name = nameof(CurrencyCode))]
        public string CurrencyCode { get; set; }
        [DataMember(Name = nameof(Value))]
        public decimal Value { get; set; }
    }

    [DataContract]
    public class AccountBalanceTransaction
    {
        [DataMember(Name = nameof(CreatedDate))]
        public DateTime CreatedDate { get; set; }
        [DataMember(Name = nameof(Description))]
        public string Description { get; set; }
        [DataMember(Name = nameof(ExpirationDate))]
        public DateTime? ExpirationDate { get; set; }
        /// <summary>
        /// Held as double, while Balance.Value is decimal, so comparing the two needs a conversion.
        /// </summary>
        [DataMember(Name = nameof(NewBalance))]
        public double NewBalance { get; set; }
        [DataMember(Name = nameof(OldBalance))]
        public double OldBalance { get; set; }
        [DataMember(Name = nameof(ReferenceID))]
        public string ReferenceID { get; set; }
    }
}
