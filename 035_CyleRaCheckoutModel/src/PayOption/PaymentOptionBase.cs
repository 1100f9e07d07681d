/*
 * Abstract base for wallet options; a WalletOptionId of 0 makes CreditCardPaymentOption.Equals
 * fall back to comparing card fields.
 */
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.PayOption
{
    [DataContract]
    public abstract class PaymentOptionBase
    {
        [DataMember]
        public int WalletOptionId { get; set; }
    }
}
