/*
 * Portrait-only activity that hosts the flow for adding or managing a payment card. It starts with
 * the card information fragment, applies the primary action bar and toolbar styling, and takes its
 * card manager from the business locator. Ending the flow also closes the activity.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using AndroidX.Fragment.App;
using CyleRa.Checkout.Droid;
using CyleRa.Checkout.Droid.Util;
using CyleRa.Checkout.Service.Manager.Payment;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.CheckoutFlow;

namespace CyleRa.Droid.Payment
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class ManagePaymentCardFlowActivity : BaseManagePaymentCardFlowActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            CheckSetInitialFragment(() => new CreditCardInformationFragment());
            this.SupportActionBar.SetBackgroundDrawable(ActivityUtil.GetDrawableActionBarPrimary());

            // Sets the primary style toolbar.
            ActivityUtil.SetPrimaryStylesWithToolBar(null, this);
        }

        public override PaymentCardManager GetPaymentCardManager() => Business.Locator.Get<PaymentCardManager>();

        public override void EndManageFlow(bool isChange = false)
        {
            base.EndManageFlow(isChange);
            // Finishes only if the base flow end has not already started finishing the activity.
            if (!this.IsFinishing)
            {
                this.Finish();
            }
        }
    }
}
