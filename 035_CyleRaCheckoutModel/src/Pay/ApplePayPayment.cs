/*
 * Apple Pay payment sent with its payment data token and card network as strings, and tagged by
 * "__type" with its contract name.
 */
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Pay
{
    [DataContract]
    public class ApplePayPayment : PaymentInfo
    {
        [DataMember]
        public string PaymentDataToken { get; set; }

        [DataMember]
        public string PaymentMethodNetwork { get; set; }

        [DataMember(Name = "__type")]
        public string CType { get; set; } = "ApplePayPayment:#CyleRa.API.Contracts.DataContracts";
    }
}
