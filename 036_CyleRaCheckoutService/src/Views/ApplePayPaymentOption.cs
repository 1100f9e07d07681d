/*
 * Exposes one shared Apple Pay payment option instance built on PaymentOptionBase.
 */
using CyleRa.Checkout.Model.PayOption;

namespace CyleRa.Checkout.Service.Views
{
    public class ApplePayPaymentOption : PaymentOptionBase
    {
        public static ApplePayPaymentOption Instance = new ApplePayPaymentOption();
    }
}
