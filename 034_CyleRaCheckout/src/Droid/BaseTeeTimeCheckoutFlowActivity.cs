/*
 * Hosts the tee-time checkout flow and decides the activity result when the flow ends. Static
 * helpers store a TeeTimeCheckoutDataParcelable under one key in an Intent or Bundle, and
 * CheckSetInitialFragment hands those intent extras to the first fragment. The flow can end from a
 * finishing OnDestroy, from Back on an empty back stack, or from a fragment calling
 * ICheckoutFlowCoordinator.EndCheckoutFlow. IsCheckoutFlowEnded makes only the first of these take
 * effect.
 */
using System;
using System.Runtime.CompilerServices;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using CyleRa.Checkout.Droid.Model;
using CyleRa.Checkout.Droid.Util;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Manager;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace CyleRa.Checkout.Droid
{
    public abstract class BaseTeeTimeCheckoutFlowActivity : BaseCheckoutModuleActivity, ICheckoutFlowCoordinator
    {
        private const String CHECKOUT_DATA_KEY = "CHECKOUT_DATA_KEY";
        /// <summary>
        /// Static and assignable, so changing it affects every instance of the flow activity.
        /// </summary>
        public static int CheckoutFlowFragmentContainerId = DefaultFragmentContainerId;
        
        protected abstract TeeTimeDetailManager GetTeeTimeDetailManager();
        
        public static Intent AddCheckoutData(Intent intent, int facilityId, long teeTimeRateId, int initialPlayerCount)
        {
            var checkoutData = new TeeTimeCheckoutDataParcelable()
            {
                FacilityId = facilityId,
                TeeTimeRateId = teeTimeRateId,
                PlayerCount = initialPlayerCount
            };
            intent.PutExtra(CHECKOUT_DATA_KEY, checkoutData);
            return intent;
        }

        public static Bundle PutCheckoutData(Bundle bundle, TeeTimeCheckoutDataParcelable data)
        {
            bundle.PutParcelable(CHECKOUT_DATA_KEY, data);
            return bundle;
        }

        public static TeeTimeCheckoutDataParcelable GetParceledCheckoutData(Bundle bundle)
        {
            return bundle.GetParcelable(CHECKOUT_DATA_KEY) as TeeTimeCheckoutDataParcelable;
        }

        protected bool IsCheckoutFlowEnded { get; set; }

        protected void CheckSetInitialFragment(Func<Fragment> makeFragment)
        {
            var containerId = CheckoutFlowFragmentContainerId;
            var fragment = SupportFragmentManager.FindFragmentById(containerId);
            // Only an empty container gets a fragment, so a fragment manager that already restored
            // one after recreation is not given a duplicate.
            if (fragment == null)
            {
                var initialFragment = makeFragment();
                // Passes the intent extras, including the CHECKOUT_DATA_KEY parcel, as the
                // fragment's arguments.
                initialFragment.Arguments = Intent.Extras;
                SupportFragmentManager.BeginTransaction()
                    .Replace(containerId, initialFragment)
                    .Commit();
            }
        }

        protected override void OnDestroy()
        {
            // Only a real finish ends the flow. A destroy for recreation, such as a rotation,
            // leaves the flow open.
            if (IsFinishing)
            {
                EndCheckoutFlow();
            }

            base.OnDestroy();
        }

        public override void OnBackPressed()
        {
            var fragment = SupportFragmentManager.FindFragmentById(CheckoutFlowFragmentContainerId);
            if (fragment is IOnBackListener)
            {
                if ((fragment as IOnBackListener).OnBack())
                {
                    return;
                }
            }

            // With nothing on the back stack this Back finishes the activity, so the result is set
            // first.
            if (SupportFragmentManager.BackStackEntryCount == 0)
            {
                EndCheckoutFlow();
            }

            base.OnBackPressed();
        }

        public void EndCheckoutFlow()
        {
            var isTeeTimePurchased = false;
            var isVipPurchased = false;

            // A missing manager or missing checkout data throws here. The exception is reported,
            // both flags stay false, and the result becomes Canceled.
            try
            {
                var data = GetTeeTimeDetailManager()?.CheckoutData;
                
                isTeeTimePurchased = data.TeeTimeResult != null;
                isVipPurchased = data.ProductResult != null;
            }
            catch (Exception e)
            {
                OnNonUiException(e);
            }

            EndCheckoutFlowSetResult(isTeeTimePurchased, isVipPurchased);
        }

        public void EndCheckoutFlow(bool isTeeTimePurchaed, bool isVipPurchased)
        {
            EndCheckoutFlowSetResult(isTeeTimePurchaed, isVipPurchased);
        }

        protected virtual void EndCheckoutFlowSetResult(bool isTeeTimePurchaed, bool isVipPurchased)
        {
            if(IsCheckoutFlowEnded)
            {
                return;
            }

            IsCheckoutFlowEnded = true;
            try
            {
                GetTeeTimeDetailManager()?.ExpireUnpurchasedAlternateOffer();
            }
            catch (Exception e)
            {
                OnNonUiException(e);
            }
            // Either purchase is enough for Ok. Tee time false and VIP true gives Ok; both false
            // gives Canceled.
            var result = isTeeTimePurchaed || isVipPurchased
                ? Result.Ok
                : Result.Canceled;
            SetResult(result);
        }

        protected virtual void OnNonUiException(Exception e)
        {
            Console.WriteLine($"Exception {e}");
        }
    }
}
