/*
 * Gives the base account-credit detail screen its payment manager, resolved from the service
 * locator; the OnCreate override only calls the base.
 */
using Android.Content;
using Android.Views;
using AndroidX.Fragment.App;
using Android.Widget;
using CyleRa.Mobile.AppTheme.Droid;
using CyleRa.Business;
using CyleRa.Checkout.Droid.PaymentView;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Util;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.Views;
using CyleRa.Business.Util;

namespace CyleRa.Droid.CheckoutFlow
{
    public class AccountCreditDetailFragment : BaseAccountCreditDetailFragment
    {
        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// Looked up on every call instead of being kept in a field.
        /// </summary>
        protected override IPaymentManager GetPaymentManager() => Locator.Get<IPaymentManager>();
    }
}
