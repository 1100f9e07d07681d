using CyleRa.Checkout.Droid.PaymentView;
using CyleRa.Checkout.Service.Model;

namespace CyleRa.Checkout.Droid.Util
{
    /// <summary>
    /// The drawables for payment methods and card brands; 0 where a method has no icon.
    /// </summary>
    public static class PaymentImageUtil
    {
        public static int GetPaymentMethodDrawableResId(CheckoutPaymentType paymentType)
        {
            switch (paymentType)
            {
                case CheckoutPaymentType.CreditCard:
                    return Resource.Drawable.icon_credit_card_outline;
                case CheckoutPaymentType.MasterPass:
                    return Resource.Drawable.masterpass_pay;
                default:
                    return 0;
            }
        }

        public static int GetCreditCardDrawableResId(CreditCardType creditCardType)
        {
            return new CreditCardImageHandlerAndroid().GetImage(creditCardType);
        }
    }
}
