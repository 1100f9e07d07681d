/*
 * Guest card payment that adds a Money amount and sends the same "__type" name as a plain
 * CreditCardPayment, so on the wire it is tagged as that type.
 */
using CyleRa.Mobile.Models.DataContracts;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Pay
{
    [DataContract]
    public class GuestCreditCardPayment : CreditCardPayment
    {
        [DataMember]
        public Money Amount { get; set; }

        [DataMember(Name = "__type")]
        public string CType { get; set; } = "CreditCardPayment:#CyleRa.API.Contracts.DataContracts";
    }
}
