/*
 * Two kinds of payment credit; GiftCard is zero, so it is the default value.
 */
namespace CyleRa.Checkout.Model.Pay
{
    public enum CreditType
    {
        GiftCard = 0,
        Voucher = 1
    }
}
