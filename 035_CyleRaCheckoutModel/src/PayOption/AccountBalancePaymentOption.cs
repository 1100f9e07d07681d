/*
 * Account-balance wallet entry identified by Number; its "__type" tag is the same text as the one
 * used by AccountBalancePayment.
 */
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.PayOption
{
    [DataContract]
    public class AccountBalancePaymentOption : PaymentOptionBase
    {
        [DataMember]
        public string Number { get; set; }

        [DataMember(Name = "__type")]
        public string CType { get; set; } = "AccountBalancePayment:#CyleRa.API.Contracts.DataContracts";
    }
}
