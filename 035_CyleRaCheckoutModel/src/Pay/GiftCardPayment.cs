/*
 * Gift-card payment identified by the card Number and tagged with the gift-card payment contract
 * name.
 */
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Pay
{
    [DataContract]
    public class GiftCardPayment : PaymentInfo
    {
        [DataMember]
        public string Number { get; set; }

        [DataMember(Name = "__type")]
        public string CType { get; set; } = "GiftCardPayment:#CyleRa.API.Contracts.DataContracts";
    }
}
