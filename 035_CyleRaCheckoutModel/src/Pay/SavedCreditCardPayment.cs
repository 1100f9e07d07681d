/*
 * Payment with a stored card, chosen by PaymentOptionId and sent as "PaymentOptionID", together
 * with the inherited amount and CVV.
 */
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Pay
{
    [DataContract]
    public class SavedCreditCardPayment : CreditCardPaymentInfo
    {
        [DataMember(Name = "PaymentOptionID")]
        public int PaymentOptionId { get; set; }

        [DataMember( Name = "__type" )]
        public string CType { get; set; } = "SavedCreditCardPayment:#CyleRa.API.Contracts.DataContracts";
    }
}
