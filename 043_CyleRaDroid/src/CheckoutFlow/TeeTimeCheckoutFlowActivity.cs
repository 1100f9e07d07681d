/*
 * Portrait activity that hosts the tee-time checkout flow. OnCreate runs the base setup, picks the
 * first fragment through the virtual SetInitialFragment and then applies toolbar styling. Callers
 * use AddCheckoutData to pack the facility, rate, player count and guest-rate settings into the
 * launching intent. TeeTimeCheckoutActivity reuses everything here but starts at the checkout
 * fragment instead of tee-time detail.
 */
using System;
using Android.App;
using Android.Content;
using CyleRa.Business;
using CyleRa.Business.Util;
using CyleRa.Checkout.Droid;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Checkout.Service.Model;
using CyleRa.CoursePlay.Droid.Util;

namespace CyleRa.Droid.CheckoutFlow
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class TeeTimeCheckoutFlowActivity : BaseTeeTimeCheckoutFlowActivity
    {
        /// <summary>
        /// Extra name used by AddCheckoutData; any code reading the parcelable back must use the
        /// same string.
        /// </summary>
        const string CHECKOUT_DATA_KEY = "CHECKOUT_DATA_KEY";

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetInitialFragment();
            ActivityUtil.SetPrimaryStylesWithToolBar(null, this);
            // Runs after the toolbar setup so the action bar it configures gets the primary
            // background.
            SupportActionBar.SetBackgroundDrawable(ActivityUtil.GetDrawableActionBarPrimary());
        }
        
        public static Intent AddCheckoutData(Intent intent, int facilityId, long teeTimeRateId, int initialPlayerCount, bool IsGuestRateActive, Int32? GuestRate)
        {
            var parcelable = new TeeTimeCheckoutDataParcelableCourseApp
                                 {
                                     FacilityId = facilityId,
                                     TeeTimeRateId = teeTimeRateId,
                                     PlayerCount = initialPlayerCount,
				                     IsGuestRateActive = IsGuestRateActive,
				                     GuestRate = GuestRate
                                 };

            // Mutates the caller's intent and returns it, so the call can be chained while
            // building the intent.
            intent.PutExtra(CHECKOUT_DATA_KEY, parcelable);

            return intent;
        }

        /// <summary>
        /// Virtual so subclasses can choose which fragment opens the flow.
        /// </summary>
        protected virtual void SetInitialFragment()
        {
            base.CheckSetInitialFragment(TeeTimeDetailFragment.NewInstance);
        }

        protected override TeeTimeDetailManager GetTeeTimeDetailManager() => Locator.Get<TeeTimeDetailManager>();

        protected override void EndCheckoutFlowSetResult(bool isTeeTimePurchaed, bool isVipPurchased)
        {
            base.EndCheckoutFlowSetResult(isTeeTimePurchaed, isVipPurchased);
            // Clears the shared checkout state after the base records the result.
            TeeTimeCheckoutFlowUtil.EndCheckout();

            // Skips Finish when the activity is already finishing.
            if (!IsFinishing)
            {
                Finish();
            }
        }
    }

    [Activity]
    public class TeeTimeCheckoutActivity : TeeTimeCheckoutFlowActivity
    {
        protected override void SetInitialFragment()
        {
            // Starts at the checkout fragment, not the detail fragment.
            base.CheckSetInitialFragment(TeeTimeCheckoutFragment.NewInstance);
        }
    }
}
