/*
 * Exposes one shared MasterPass payment option instance built on PaymentOptionBase.
 */
using CyleRa.Checkout.Model.PayOption;

namespace CyleRa.Checkout.Service.Views
{
    public class MasterPassPaymentOption : PaymentOptionBase
    {
        public static MasterPassPaymentOption Instance = new MasterPassPaymentOption();
    }
}
