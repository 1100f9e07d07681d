/*
 * Charge detail for an account-balance payment, holding the Money amount charged and LastFour.
 */
using CyleRa.Mobile.Models.DataContracts;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.PayDetail
{
    public class AccountBalancePaymentDetail : IAmountCharged
    {
        [DataMember]
        public Money AmountCharged { get; set; }

        [DataMember]
        public string LastFour { get; set; }
    }
}
