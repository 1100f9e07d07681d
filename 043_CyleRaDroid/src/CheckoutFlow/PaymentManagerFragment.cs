/*
 * Runs the app's payment manager screen. It resolves its managers from the service locator and
 * opens the add/edit card flow as a separate activity. After a card change it either closes the
 * screen or refreshes it. OnViewVisible runs on start and whenever the user-visible hint turns
 * true; subclasses change only the analytics it reports.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using CyleRa.Checkout.Service;
using CyleRa.CoursePlay.Droid;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Mobile.AppTheme.Droid;
using CyleRa.Business;
using CyleRa.Business.OnlineStore.Services.GiftCertificate;
using CyleRa.Business.OnlineStore.Services.Membership;
using CyleRa.Checkout.Droid;
using CyleRa.Checkout.Droid.PaymentView;
using CyleRa.Checkout.Droid.ViewHolders;
using CyleRa.Checkout.Service.Manager.Payment;
using CyleRa.Checkout.Service.Model;
using CyleRa.Droid.Fragments;
using CyleRa.Droid.Util;
using CyleRa.Droid.CheckoutFlow.Views;
using CyleRa.Droid.Payment;
using ActivityUtil = CyleRa.CoursePlay.Droid.Util.ActivityUtil;

namespace CyleRa.Droid.CheckoutFlow
{
    public class PaymentManagerFragment : PaymentManagerUiFragment
    {
        /// <summary>
        /// This request code ties the card-management activity's result back to OnActivityResult.
        /// </summary>
        private const int ManagePaymentCardRequestCode = 52;
        protected virtual MembershipCheckoutManager GetMembershipCheckoutManager() => Locator.Get<MembershipCheckoutManager>();

        protected virtual GiftCertificateCheckoutManager GiftCertificateCheckoutManager() => Locator.Get<GiftCertificateCheckoutManager>();
        
        /// <summary>
        /// Each checkout kind counts as active only while its manager holds checkout data; a
        /// missing manager also reads as false.
        /// </summary>
        public bool IsMembershipCheckout => GetMembershipCheckoutManager()?.CheckoutData != null;
        public bool IsGiftCertificateCheckoutManager => GiftCertificateCheckoutManager()?.CheckoutData != null;
        
        public override void OnStart()
        {
            base.OnStart();
            OnViewVisible();
        }

        public override bool UserVisibleHint
        {
            get
            {
                return base.UserVisibleHint;
            }
            set
            {
                base.UserVisibleHint = value;
                // The visibility report fires only on becoming visible, not when the fragment is
                // hidden.
                if (UserVisibleHint == true)
                {
                    OnViewVisible();
                }
            }
        }

        public override void OnSetPrimaryCreditCardResult(bool result) => CloseScreenOnSuccessInCheckout(result);

        protected void CloseScreenOnSuccessInCheckout(bool isSuccess)
        {
            // Because && binds tighter than ||, this reads as: (no membership, gift-certificate or
            // tee-time checkout, or a VIP payment) and success. A successful non-VIP tee-time
            // checkout only refreshes the account payment UI.
            if ((!IsMembershipCheckout && !IsGiftCertificateCheckoutManager && !IsTeeTimeCheckout || IsVipPayment) && isSuccess)
            {
                var paymentManager = GetPaymentManager();
                // The default payment option is reset from the user and guest wallets before
                // closing; this is skipped when there is no checkout data.
                GetCheckoutData()?.Payment.SetDefaultPaymentOption(paymentManager.Wallet, paymentManager.GuestWallet, true);
                CloseScreen();
            }
            else UpdateAccountPaymentUi();
        }
        
        protected virtual void OnViewVisible()=> ReportScreen();
        
        protected virtual void ReportScreen()
        {
            // Analytics are reported only while checkout data exists.
            if (GetCheckoutData() != null)
            {
                AppAnalytics.ReportManagePaymentsCheckoutScreen();
            }
        }
        
        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            // The card flow's result closes or refreshes the screen depending on whether it was
            // Ok; other request codes go to the base.
            if (requestCode == ManagePaymentCardRequestCode)
                CloseScreenOnSuccessInCheckout(resultCode == (int) Android.App.Result.Ok);
            else
                base.OnActivityResult(requestCode, resultCode, data);
        }

        protected override int GetFragmentContainerId() => PaymentManagerActivity.FragmentContainerId;

        protected override IAccountManager GetAccountManager() => Locator.Get<IAccountManager>();

        protected override IPaymentManager GetPaymentManager() => Locator.Get<IPaymentManager>();

        protected override void OpenAddEditCreditCard(Checkout.Model.PayOption.CreditCardPaymentOption creditCard = null)
        {
            // The card is handed to the other activity through the shared PaymentCardManager
            // rather than through the intent.
            Locator.Get<PaymentCardManager>().EditingCreditCard = creditCard;
            StartActivityForResult(new Intent(Activity, typeof(ManagePaymentCardFlowActivity)), ManagePaymentCardRequestCode);
        }

        protected override Fragment NewGiftCardManagerFragment() => new GiftCardManagerFragment();

        protected override Fragment NewAccountCreditDetailFragment() => new AccountCreditDetailFragment();

        /// <summary>
        /// Info taps open a simple bottom sheet in this fragment's child fragment manager.
        /// </summary>
        public override void OnSelectAccountCreditInfo(string title, string description)=> ChildFragmentManager?.ShowSimpleBottomSheet(title, description);

        public override void OnSelectGiftCardInfo(string title, string description) => ChildFragmentManager?.ShowSimpleBottomSheet(title, description);

        protected override Checkout.Droid.PaymentView.PaymentManagerViewAdapter MakeViewAdapter()
        {
            // Creating the adapter also applies the primary action-bar and toolbar styles to the
            // host activity.
            SupportActionBar.SetBackgroundDrawable(ActivityUtil.GetDrawableActionBarPrimary());
            ActivityUtil.SetPrimaryStylesWithToolBar(null, Activity);
            return new PaymentManagerCourseAppViewAdapter(this, Activity);
        }

        protected override Fragment GetAccoutBalanceFragment(string currencySelected)
        {
            // The currency code is stored on the shared PaymentCardManager because the new
            // fragment receives no arguments.
            Locator.Get<PaymentCardManager>().SelectedAccountBalanceCurrencyCode = currencySelected;
            return new AccountBalanceFragment();
        }
    }
}
