using System.Runtime.Serialization;
using CyleRa.Checkout.Model.Pay;

namespace CyleRa.Mobile.Models.DataContracts
{
    /// <summary>
    /// Payment with a card entered in the flow: the full card and its billing address are sent.
    /// </summary>
    [DataContract]
    public class CreditCardPayment : CreditCardPaymentInfo
    {
        [DataMember]
        public string BillingName { get; set; }

        [DataMember]
        public string CreditCardNumber { get; set; }

        [DataMember]
        public int ExpirationMonth { get; set; }

        [DataMember]
        public int ExpirationYear { get; set; }

        [DataMember]
        public Address BillingAddress { get; set; }

        [DataMember(Name = "__type")]
        public string CType { get; set; } = "CreditCardPayment:#CyleRa.API.Contracts.DataContracts";
    }
}
