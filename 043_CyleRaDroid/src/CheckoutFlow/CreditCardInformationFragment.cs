/*
 * Course-app version of the card information step. It supplies the address fragment as the next
 * step and styles the next button. It also opens the expiration month and year picker as a dialog
 * that targets this fragment.
 */
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using CyleRa.Checkout.Droid;
using CyleRa.Checkout.Droid.PaymentView;
using CyleRa.Checkout.Service.Manager.Payment;
using CyleRa.Checkout.Service.Util;
using CyleRa.CoursePlay.Droid.Util;
using Cylera.Mobile.Services.Common.Droid.Util;
using Google.Android.Material.FloatingActionButton;

namespace CyleRa.Droid.CheckoutFlow
{
    public class CreditCardInformationFragment : BaseCreditCardInformationFragment
    {
        protected override PaymentCardManager GetPaymentCardManager() => Business.Locator.Get<PaymentCardManager>();

        protected override Fragment NewCreditCardAddressFragment() => new CreditCardAddressFragment();

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Set floating button styles
            view.FindViewById<FloatingActionButton>(Resource.Id.creditCardInformationNextFab).SetPrimaryStyle();
        }

        protected override void OpenDateSelect()
        {
            ScreenKeyboardUtil.HideKeyboard(DateView);
            const string tag = "selectMonthYearTag";
            // If a dialog is already registered under this tag, one is open, so a repeated tap
            // does nothing.
            if (FragmentManager.FindFragmentByTag(tag) != null) return;

            // The picker is seeded with the current expiration month and year.
            var frag = SelectMonthYearDialogCourseAppFragment.NewInstance(ExpirationMonth, ExpirationYear);
            frag.SetTargetFragment(this, 0);
            frag.Show(FragmentManager, tag);
        }
    }
}
