/*
 * Charge detail for a card payment, holding the Money amount charged, the card type as a string,
 * and LastFour.
 */
using CyleRa.Mobile.Models.DataContracts;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.PayDetail
{
    [DataContract]
    public class CreditCardPaymentDetail : IAmountCharged
    {
        [DataMember]
        public Money AmountCharged { get; set; }

        [DataMember]
        public string CreditCardType { get; set; }

        [DataMember]
        public string LastFour { get; set; }
    }
}
