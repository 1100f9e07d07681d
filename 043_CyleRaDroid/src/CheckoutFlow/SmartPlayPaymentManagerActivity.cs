/*
 * Shows the SmartPlay payment manager in its own activity. It inflates the payment layout and
 * places a SmartPlayPaymentManagerFragment in it, with the launching intent's extras as arguments.
 * It then sets up the toolbar and the page title.
 */
using System;
using Android.App;
using Android.OS;
using CyleRa.Business.Resources;
using CyleRa.Droid.Base;
using CyleRa.Droid.CheckoutFlow;
using AndroidX.AppCompat.Widget;

namespace CyleRa.Droid.CheckoutFlow
{
    [Activity]
    public class SmartPlayPaymentManagerActivity : BaseActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_payment_method);

            var fragment = new SmartPlayPaymentManagerFragment();
            fragment.Arguments = Intent.Extras;

            SupportFragmentManager.BeginTransaction()
                .Replace(Resource.Id.FragmentPayments, fragment)
                .Commit();

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbarPayments);
            // The toolbar is optional in the layout and is only initialised when it is found.
            if(toolbar != null)
            {
                InitToolbar(toolbar);
            }

            SetScreenTitle(CourseAppsResources.PaymentsPageTitle);
        }
    }
}
