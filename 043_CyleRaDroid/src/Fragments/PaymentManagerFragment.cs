/*
 * Specializes the shared payment manager screen with three cooperating classes. The fragment
 * reports analytics on first creation and supplies the app's view adapter, services and child
 * fragments. It hides the gift card and account credit sections and opens the credit card flow for
 * a result that can close the screen. PaymentManagerCourseAppViewAdapter restyles certain rows.
 * AccountBalanceFragment shows transaction history, runs a busy dialog and restores the toolbar
 * title when destroyed. The fragment and the credit card flow exchange data through the shared
 * PaymentCardManager from Locator.
 */
using System;
using Android.Content;
using Android.OS;
using AndroidX.Fragment.App;
using CyleRa.Business;
using CyleRa.Business.Features;
using CyleRa.Checkout.Droid.PaymentView;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Manager.Payment;
using CyleRa.Checkout.Service.Presenter;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.Base;
using CyleRa.Droid.CheckoutFlow;
using CyleRa.Droid.Payment;
using CyleRa.Droid.Setup;
using CyleRa.Droid.Util;

namespace CyleRa.Droid.Fragments
{
    public class PaymentManagerFragment : PaymentManagerUiFragment, IFeatureFragment
    {
        /// <summary>
        /// OnActivityResult matches this request code. Results with any other code fall through to
        /// the base class.
        /// </summary>
        private const int ManagePaymentCardRequestCode = 52;

        #region Feature 
        public GnFeatureZone Zone { get; set; }
        #endregion
        
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // savedInstanceState is null only on a fresh creation. A fragment recreated after a
            // configuration change therefore does not report the screen again.
            if(savedInstanceState == null)
                AppAnalytics.ReportManagePaymentsAccountScreen();
        }

        protected override PaymentManagerViewAdapter MakeViewAdapter()
        {
            return new PaymentManagerCourseAppViewAdapter(this, Activity);
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            // The flag passed is true only when the card flow returned Ok. Cancelled or failed
            // results pass false.
            if (requestCode == ManagePaymentCardRequestCode) // Manage Credit Card
                CloseScreenOnSuccessInCheckout(resultCode == (int)Android.App.Result.Ok);
            else
                base.OnActivityResult(requestCode, resultCode, data);
        }
        /// <summary>
        /// The default fragment_container is used when the host is not a BaseFeatureActivity.
        /// </summary>
        protected override int GetFragmentContainerId() => (Activity as BaseFeatureActivity)?.FragmentContainerId ?? Resource.Id.fragment_container;
        protected override IAccountManager GetAccountManager() => Locator.Get<IAccountManager>();
        protected override IPaymentManager GetPaymentManager() => Locator.Get<IPaymentManager>();
        protected override void OpenAddEditCreditCard(CreditCardPaymentOption creditCard = null)
        {
            // The card is stored on the shared PaymentCardManager before the flow starts, so the
            // flow can read it from there. The value is null when this method is called without a
            // card.
            Locator.Get<PaymentCardManager>().EditingCreditCard = creditCard;
            StartActivityForResult(new Intent(Activity, typeof(ManagePaymentCardFlowActivity)), ManagePaymentCardRequestCode);
        }
        protected override Fragment NewGiftCardManagerFragment() => new GiftCardManagerFragment();
        protected override Fragment NewAccountCreditDetailFragment() => new AccountCreditDetailFragment();

        public override void OnSelectAccountCreditInfo(string title, string description)
        {
            var manager = ChildFragmentManager;
            // Without a child fragment manager, the bottom sheet is skipped silently.
            // OnSelectGiftCardInfo gets the same effect with the null-conditional operator.
            if (manager == null) 
                return;
            manager.ShowSimpleBottomSheet(title, description);
        }

        public override void OnSelectGiftCardInfo(string title, string description) => ChildFragmentManager?.ShowSimpleBottomSheet(title, description);

        protected override void UpdateViewAdapterProperties()
        {
            base.UpdateViewAdapterProperties();
            // These assignments must come after the base call. Otherwise the base could set the
            // gift card and account credit sections visible again.
            viewAdapter.IsGiftCardVisible = false;
            viewAdapter.IsAccountCreditVisible = false;
        }

        protected override Fragment GetAccoutBalanceFragment(string currencySelected)
        {
            // The currency is handed over through PaymentCardManager before the fragment is
            // created. The "Transaction History" title stays until
            // AccountBalanceFragment.OnDestroy sets it back to "Manage Payments".
            Locator.Get<PaymentCardManager>().SelectedAccountBalanceCurrencyCode = currencySelected;
            if(SupportActionBar != null)
                SupportActionBar.Title = "Transaction History";
            return new AccountBalanceFragment();
        }
    }

    /// <summary>
    /// Changes only styling on top of the shared payment adapter. Text action rows get a primary or
    /// dark style, and credit card rows get an accented wallet icon.
    /// </summary>
    public class PaymentManagerCourseAppViewAdapter : PaymentManagerViewAdapter
    {
        public PaymentManagerCourseAppViewAdapter(IAccountPaymentController paymentController, Android.Content.Context context) : base(paymentController, context)
        {
        }

        protected override void StyleTextActionViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int type, int index)
        {
            // Holders that are not WalletTwoTextViewHolder are left with their base styling.
            if (holder is Checkout.Droid.ViewHolders.WalletTwoTextViewHolder checkoutView)
            {
                // The primary style goes to the add-credit-card row and to the first gift card
                // row. For example, a GiftCardType row at index 0 gets the primary style, and the
                // same type at index 1 gets the dark style.
                var isAddCreditCard = type == AddCreditCardType || (type == GiftCardType && index == 0);
                if (isAddCreditCard)
                {
                    TextViewStyles.SetPrimaryStyleWithoutBackground(checkoutView.StartView);
                }
                else
                {
                    TextViewStyles.SetDarkStyle(checkoutView.StartView);
                }
            }
        }

        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            base.OnBindViewHolder(holder, position);
            // GetTypeIndex returns a pair, and only the row type in Item1 is used here.
            var typeIndex = GetTypeIndex(position);
            var type = typeIndex.Item1;
            if(type == CreditCardType)
                ImageViewStyles.SetAccentStyle(holder.ItemView.FindViewById<Android.Widget.ImageView>(Resource.Id.walletImageView));
        }
    }

    /// <summary>
    /// Shows the account balance transaction history inside the payment manager screen. It opens
    /// reservation details in the same container.
    /// </summary>
    public class AccountBalanceFragment : Checkout.Droid.PaymentView.AccountBalanceTransactionHistory.BaseAccountBalanceFragment
    {
        private Android.App.ProgressDialog progressDialog;

        public override void OnDestroy()
        {
            base.OnDestroy();
            // This puts back the title that GetAccoutBalanceFragment replaced.
            if(SupportActionBar != null)
                SupportActionBar.Title = "Manage Payments";
        }

        [Obsolete]
        public override void IsBusy(bool isBusy)
        {
            // All dialog work runs on the UI thread. The spinner dialog is created once on first
            // use and then reused, being shown with "Loading..." or hidden.
            RunOnUiThread(() =>
            {
                if(progressDialog == null)
                {
                    progressDialog = new Android.App.ProgressDialog(Activity);
                    progressDialog.SetProgressStyle(Android.App.ProgressDialogStyle.Spinner);
                }
                if (isBusy)
                {
                    progressDialog.SetMessage("Loading...");
                    progressDialog.Show();
                }
                else
                {
                    progressDialog.Hide();
                }
            });
        }

        public override void ShowReservationDetails(long resID)
        {
            var container = (Activity as BaseFeatureActivity)?.FragmentContainerId ?? Resource.Id.fragment_container;
            // The container is chosen the same way as in GetFragmentContainerId. Adding the
            // transaction to the back stack makes Back return to the balance list. The two false
            // flags are passed to NewInstance as they stand.
            FragmentManager.BeginTransaction().Replace(container, ReservationDetailFragment.NewInstance(resID, false, false)).AddToBackStack(null).Commit();
        }
    }
}
