/*
 * Course-app pay-and-check-in step. It plugs a CustomPayAndCheckInViewModel and a CheckInFragment
 * confirmation screen into BasePayAndCheckInFragment, and sends payment options to
 * CheckoutFragment's payment manager. It also restyles the toolbar and the purchase button with
 * this app's styles.
 */
using Android.Views;
using AndroidX.AppCompat.Widget;
using Cylera.Smart.Play.Droid.CheckIn;
using Cylera.Smart.Play.Droid.PayAndCheckIn;
using Cylera.Smart.Play.Model.Data;
using Cylera.Smart.Play.ViewModels.PayAndCheckIn;
using CyleRa.Business.SmartPlay;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.SmartPlay.CheckIn;

namespace CyleRa.Droid.SmartPlay.PayAndCheckIn
{
    public class PayAndCheckInFragment : BasePayAndCheckInFragment
    {
        public override int ContainerId => Resource.Id.inner_container;

        public static PayAndCheckInFragment NewInstance()
        {
            return new PayAndCheckInFragment();
        }

        protected override void SetupView(View view)
        {
            base.SetupView(view);

            ActivityUtil.SetPrimaryStylesWithToolBar(toolbar, Context);
        }

        public override void OpenPaymentOptions() => CheckoutFragment.ShowPaymentManager(Activity);

        /// <summary>
        /// CheckInFragment in turn creates this class for its payment step, so the two screens lead
        /// into each other.
        /// </summary>
        protected override BaseCheckInFragment CreateConfirmationFragment() => new CheckInFragment();

        protected override PayAndCheckInViewModel CreateViewModel() => new CustomPayAndCheckInViewModel(this);

        public override void EnablePurchaseBtn(bool enable)
        {
            base.EnablePurchaseBtn(enable);
            // After the base call, an enabled button gets the primary style and a disabled one
            // turns gray.
            if (enable)
            {
                ButtonStyles.SetPrimaryStyle(purchaseBtn);
            }
            else
            {
                ButtonStyles.SetGrayStyle(purchaseBtn);
            }
        }
    }
}
