/*
 * Charge detail for a gift-card payment, holding the Money amount charged and LastFour.
 */
using CyleRa.Mobile.Models.DataContracts;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.PayDetail
{
    [DataContract]
    public class GiftCardPaymentDetail : IAmountCharged
    {
        [DataMember]
        public Money AmountCharged { get; set; }

        [DataMember]
        public string LastFour { get; set; }
    }
}
