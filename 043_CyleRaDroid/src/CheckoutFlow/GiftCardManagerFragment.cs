/*
 * Connects the base gift-card manager screen to the payment manager from the service locator; the
 * OnCreate override only calls the base.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using CyleRa.Business;
using CyleRa.Checkout.Droid.PaymentView;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Util;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.Views;
using CyleRa.Business.Util;
using CyleRa.Checkout.Droid;

namespace CyleRa.Droid.CheckoutFlow
{
    public class GiftCardManagerFragment : BaseGiftCardManagerFragment
    {
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// Resolved on every call instead of being stored in a field.
        /// </summary>
        protected override IPaymentManager GetPaymentManager() => Locator.Get<IPaymentManager>();

    }
}
