/*
 * Abstract base for card payments that adds a decimal Amount and the CVV code; each subclass
 * supplies its own "__type" tag.
 */
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Pay
{
    [DataContract]
    public abstract class CreditCardPaymentInfo : PaymentInfo
    {
        [DataMember]
        public decimal Amount { get; set; }

        [DataMember]
        public string CVVCode { get; set; }
    }
}
