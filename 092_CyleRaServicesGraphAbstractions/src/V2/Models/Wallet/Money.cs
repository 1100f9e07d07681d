/*
 * An amount held as a decimal and paired with its currency code string.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Wallet
{
    [DataContract]
    public class Money
    {
        [DataMember]
        public decimal Amount { get; set; }

        [DataMember]
        public string CurrencyCode { get; set; }
    }
}
