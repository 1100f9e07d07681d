/*
 * Charge detail for a MasterPass payment, holding only the Money amount charged.
 */
using CyleRa.Mobile.Models.DataContracts;
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.PayDetail
{
    public class MasterPassPaymentDetail : IAmountCharged
    {
        [DataMember]
        public Money AmountCharged { get; set; }
    }
}
