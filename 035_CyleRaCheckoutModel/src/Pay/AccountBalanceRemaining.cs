/*
 * Saved-payment record holding only the account's CurrentBalance as a decimal.
 */
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Pay
{
    [DataContract]
    public class AccountBalanceRemaining : SavedPaymentInfo
    {
        [DataMember]
        public decimal CurrentBalance { get; set; }
    }
}
