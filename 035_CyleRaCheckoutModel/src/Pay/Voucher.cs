/*
 * Voucher that inherits its number-based equality and its balance unchanged from RedeemableCredit.
 */
using System.Runtime.Serialization;

namespace CyleRa.Checkout.Model.Pay
{
    [DataContract]
    public class Voucher : RedeemableCredit
    {
    }
}
