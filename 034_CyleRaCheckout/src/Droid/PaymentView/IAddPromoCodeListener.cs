/*
 * Declares one callback that receives a promo code as a string.
 */
namespace CyleRa.Checkout.Droid.PaymentView
{
    public interface IAddPromoCodeListener
    {
        void AddPromoCode(string promoCode);
    }
}
