/*
 * Empty abstract data-contract base for saved-payment records such as AccountBalanceRemaining.
 */
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Pay
{
    [DataContract]
    public abstract class SavedPaymentInfo
    {
    }
}
