/*
 * Reuses the gift-card manager inside tee-time checkout by feeding it the current tee-time
 * checkout data, fetched under the "checkoutGiftCard" key and possibly null.
 */
using Android.OS;
using AndroidX.Fragment.App;
using CyleRa.Business.Util;
using CyleRa.Checkout.Droid;
using CyleRa.Checkout.Droid.PaymentView;
using CyleRa.Checkout.Service.Model;

namespace CyleRa.Droid.CheckoutFlow
{
    public class CheckoutGiftCardManagerFragment : GiftCardManagerFragment
    {
        protected override TeeTimeCheckoutData GetCheckoutData() => TeeTimeCheckoutFlowUtil.GetTeeTimeCheckoutDataOrNull("checkoutGiftCard");
    }
}
