/*
 * Reply to a balance purchase that carries the payment transaction id, which may be null.
 */
using System.Runtime.Serialization;

namespace CyleRa.Services.Graph.Abstractions.V2.Models.Wallet
{
    [DataContract]
    public class PurchaseBalanceResponse
    {
        [DataMember]
        public long? PaymentTransactionID { get; set; }
    }
}
