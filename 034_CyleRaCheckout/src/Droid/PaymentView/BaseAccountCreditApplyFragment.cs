/*
 * Shows the user's account credit balance and a checkbox for applying it to the current checkout,
 * for either a tee-time checkout or a VIP invoice. OnCreateView binds the layout views and fills
 * the fixed labels. On each start it attaches the click and check handlers and fills in the
 * balance values, and on stop it detaches them again. AccountCreditUiUtil writes all screen text
 * through the write-only properties below. Checking the box sets a flag on VIPInvoice when
 * ForVIPCheckout is true, otherwise on the payment data that the subclass returns from
 * GetCheckoutData.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Service.Xception;
using CyleRa.Checkout.VIP;
using System;
using CyleRa.Checkout.Service.Views;
using CyleRa.Checkout.Service.Util;
using CyleRa.Checkout.Service.Model;

namespace CyleRa.Checkout.Droid.PaymentView
{
    /// <summary>
    /// Subclasses supply the payment manager and checkout data; this class owns the views and the
    /// rule for where the checkbox state goes.
    /// </summary>
    public abstract class BaseAccountCreditApplyFragment : BaseCheckoutModuleFragment, IAccountCreditApplyScreen
    {
        /// <summary>
        /// Read on every check change and UI refresh, so it must be set before OnStart to pick the
        /// right target and the right UI update.
        /// </summary>
        public bool ForVIPCheckout { get; set; } = false;

        public VipCheckoutInvoice VIPInvoice { get; set; }

        /// <summary>
        /// Used only on the VIP path, as the balance passed to UpdateApplyVIPScreenUi.
        /// </summary>
        public decimal AccountCreditTotal { get; set; }

        protected TextView _balanceHeaderView;
        protected TextView _currentBalanceView;
        protected TextView _currentBalanceAmountView;
        protected TextView _useHeaderView;
        protected View _applyContainer;
        protected TextView _applyBalanceView;
        protected CheckBox _applyBalanceSwitch;
        protected TextView _termsView;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.fragment_account_credit_apply, container, false);
            _balanceHeaderView = view.FindViewById<TextView>(Resource.Id.balance_header);
            _currentBalanceView = view.FindViewById<TextView>(Resource.Id.current_balance_text);
            _currentBalanceAmountView = view.FindViewById<TextView>(Resource.Id.current_balance_amount);
            _useHeaderView = view.FindViewById<TextView>(Resource.Id.use_header);
            _applyContainer = view.FindViewById<View>(Resource.Id.apply_container);
            _applyBalanceView = view.FindViewById<TextView>(Resource.Id.apply_balance_text);
            _applyBalanceSwitch = view.FindViewById<CheckBox>(Resource.Id.apply_balance_switch);
            _termsView = view.FindViewById<TextView>(Resource.Id.terms_summary);

            // Called only after every view field is assigned, because the util writes through the
            // setters below, and each one dereferences one of those fields.
            AccountCreditUiUtil.SetStaticApplyScreenUi(this);

            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            InnerOnStart();
        }

        public override void OnResume()
        {
            base.OnResume();
            InnerOnResume();
        }

        public override void OnStop()
        {
            // Handlers are removed before the base stop, mirroring the order used in OnStart.
            InnerOnStop();
            base.OnStop();
        }

        protected abstract IPaymentManager GetPaymentManager();

        protected abstract TeeTimeCheckoutData GetCheckoutData();

        protected Wallet Wallet
        {
            // Read from the payment manager on each access rather than stored, so the UI update
            // always sees the manager's current wallet.
            get => GetPaymentManager().Wallet;
        }

        public string BalanceHeaderText
        {
            set => _balanceHeaderView.Text = value;
        }

        public string CurrentBalanceText
        {
            set => _currentBalanceView.Text = value;
        }

        public string CurrentBalanceAmountText
        {
            set => _currentBalanceAmountView.Text = value;
        }

        public string UseHeaderText
        {
            set => _useHeaderView.Text = value;
        }

        public bool IsApplyVisible
        {
            // Gone rather than Invisible, so a hidden apply row takes up no space in the layout.
            set => _applyContainer.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
        }

        public string ApplyBalanceText
        {
            set => _applyBalanceView.Text = value;
        }

        public bool IsApplyBalance
        {
            set => _applyBalanceSwitch.Checked = value;
        }

        public string AccountCreditTermsText
        {
            set => _termsView.Text = value;
        }

        protected virtual void InnerOnStart()
        {
            // Tapping the label toggles the checkbox, which raises CheckedChange, so label taps
            // and box taps share one handler.
            _applyBalanceView.Click += OnToggleApplySwitch;
            _applyBalanceSwitch.CheckedChange += OnApplyAccountCreditChange;
            // Runs on every start, so a balance or due amount changed on another screen shows up
            // on return.
            OnUiThreadUpdateUi();
        }

        protected virtual void InnerOnResume()
        {
            BaseCheckoutModuleActivity.SetScreenTitle(this, PaymentManagerResource.ApplyAccountCreditScreenTitle);
        }

        protected virtual void InnerOnStop()
        {
            // Without this, each restart would add another pair of handlers; a label tap would
            // then call Toggle twice and undo itself.
            _applyBalanceView.Click -= OnToggleApplySwitch;
            _applyBalanceSwitch.CheckedChange -= OnApplyAccountCreditChange;
        }

        protected virtual void OnToggleApplySwitch(object sender, EventArgs args)
        {
            _applyBalanceSwitch.Toggle();
        }

        protected virtual void OnApplyAccountCreditChange(object sender, CompoundButton.CheckedChangeEventArgs args)
        {
            if (this.ForVIPCheckout)
            {
                // VIPInvoice is dereferenced without a check, so it must be set whenever
                // ForVIPCheckout is true.
                this.VIPInvoice.IsUsingAppliedCredit = args.IsChecked;
            }
            else 
            {
                // If the checkout data or its Payment is null, the change is dropped without
                // error.
                PaymentData payData = GetCheckoutData()?.Payment;
                if (payData != null)
                {
                    payData.IsApplyAccountCredit = args.IsChecked;
                }
            }
        }

        protected virtual void OnUiThreadUpdateUi()
        {
            if (this.ForVIPCheckout)
            {
                // Falls back to the default currency code when there is no invoice or product
                // invoice.
                string currency = VIPInvoice?.ProductInvoice?.CurrencyCode ?? TeeTimeCheckoutFlowResource.DefaultCurrencyCode;
                
                 // With no invoice, the applied amount and total due are 0 and the box shows
                 // unchecked.
                 AccountCreditUiUtil.UpdateApplyVIPScreenUi(this, 
                    AccountCreditTotal, 
                    VIPInvoice == null ? 0 : VIPInvoice.AppliedCreditAmount, 
                    currency,
                    VIPInvoice?.ProductInvoice?.TotalDue ?? 0, 
                    VIPInvoice?.IsUsingAppliedCredit ?? false);
            }
            else
            {
                AccountCreditUiUtil.UpdateApplyScreenUi(this, this.Wallet, GetCheckoutData());
            }
        }
    }
}
