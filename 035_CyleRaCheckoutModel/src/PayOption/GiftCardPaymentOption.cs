/*
 * Gift-card wallet entry identified by Number and tagged with its server contract name.
 */
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.PayOption
{
    [DataContract]
    public class GiftCardPaymentOption : PaymentOptionBase
    {
        [DataMember]
        public string Number { get; set; }

        [DataMember(Name = "__type")]
        public string CType { get; set; } = "GiftCardPaymentOption:#CyleRa.API.Contracts.DataContracts";
    }
}
