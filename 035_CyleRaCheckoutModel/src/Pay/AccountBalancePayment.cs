/*
 * Account-balance payment that carries no data beyond the "__type" member naming its server-side
 * contract.
 */
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Pay
{
    [DataContract]
    public class AccountBalancePayment : PaymentInfo
    {
        [DataMember(Name = "__type")]
        public string CType { get; set; } = "AccountBalancePayment:#CyleRa.API.Contracts.DataContracts";
    }
}
