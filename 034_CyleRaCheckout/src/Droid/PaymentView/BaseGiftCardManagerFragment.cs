/*
 * Runs the gift card screen: it shows the balance, an apply-balance switch and a form that adds a
 * card by number and PIN. Between OnStart and OnStop the fragment is the payment manager's
 * GiftCardPaymentPresenter and its click handlers are attached. The manager's callbacks (UpdateUi,
 * UpdateLoadingUi, OnAddGiftCardResult, OnAddGiftCardException) therefore reach it only while it
 * is started, and each moves its work onto the UI thread. A valid form raises AddGiftCard; a
 * successful result clears the form, marks the gift card as applied and redraws through
 * GiftCardUiUtil. ForVIPCheckout picks the data source: VIPInvoice, VIPWallet and TotalMax, or
 * else the manager's wallets and GetCheckoutData.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Google.Android.Material.TextField;
using CyleRa.Checkout.Droid.Util;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.Pay;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.EventArguments;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Presenter;
using CyleRa.Checkout.Service.Xception;
using CyleRa.Checkout.Service.Util;
using CyleRa.Checkout.Service.Views;
using CyleRa.Checkout.VIP;
using CyleRa.Droid.XamarinViews;
using CyleRa.Mobile.AppStyle.Droid;

namespace CyleRa.Checkout.Droid.PaymentView
{
    public abstract class BaseGiftCardManagerFragment : BaseCheckoutModuleFragment, IGiftCardPaymentPresenter,
        IGiftCardManagerScreen
    {
        protected SwipeRefreshLayout _swipeRefresh;
        protected TextView _balanceHeaderView;
        protected TextView _currentBalanceView;
        protected TextView _currentBalanceAmountView;
        protected TextView _useAddHeaderView;
        protected View _applyContainer;
        protected TextView _applyBalanceView;
        protected Switch _applyBalanceSwitch;
        protected TextView _giftCardTermsView;
        protected TextInputLayout _numberInputLabel;
        protected FourCharacterSpaceInput _numberInput;
        protected TextInputLayout _pinInputLabel;
        protected TextInputEditText _pinInput;
        protected TextView _addGiftCardAction;
        protected TextView _applyLimitView;

        /// <summary>
        /// Raised with a null sender, and only when both the number and the PIN are non-blank.
        /// </summary>
        public event EventHandler<GiftCardEventArgs> AddGiftCard;

        /// <summary>
        /// When true, VIPInvoice must be set before OnStart, because OnUiThreadUpdateUi and
        /// OnApplyGiftCardChange read VIPInvoice.IsGiftCardApplied without a null check.
        /// </summary>
        public bool ForVIPCheckout { get; set; } = false;
        /// <summary>
        /// Used only in VIP mode, where it is cast to decimal and passed to
        /// GiftCardUiUtil.UpdateGiftCardScreenVIPSCreenUi.
        /// </summary>
        public double TotalMax { get; set; } = 0;

        protected abstract IPaymentManager GetPaymentManager();
        public VipCheckoutInvoice VIPInvoice { get; set; }
        public Wallet VIPWallet { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_gift_card_manager, container, false);
            _swipeRefresh = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipe_refresh);
            _balanceHeaderView = view.FindViewById<TextView>(Resource.Id.balance_header);
            _currentBalanceView = view.FindViewById<TextView>(Resource.Id.current_balance_text);
            _currentBalanceAmountView = view.FindViewById<TextView>(Resource.Id.current_balance_amount);
            _useAddHeaderView = view.FindViewById<TextView>(Resource.Id.use_add_header);
            _applyContainer = view.FindViewById(Resource.Id.apply_container);
            _applyBalanceView = view.FindViewById<TextView>(Resource.Id.apply_balance_text);
            _applyBalanceSwitch = view.FindViewById<Switch>(Resource.Id.apply_balance_switch);
            _giftCardTermsView = view.FindViewById<TextView>(Resource.Id.gift_card_terms);
            _numberInputLabel = view.FindViewById<TextInputLayout>(Resource.Id.gift_card_number_label);
            _numberInput = view.FindViewById<FourCharacterSpaceInput>(Resource.Id.gift_card_number);
            _pinInputLabel = view.FindViewById<TextInputLayout>(Resource.Id.gift_card_pin_label);
            _pinInput = view.FindViewById<TextInputEditText>(Resource.Id.gift_card_pin_number);
            _addGiftCardAction = view.FindViewById<TextView>(Resource.Id.add_gift_card);
            _applyLimitView = view.FindViewById<TextView>(Resource.Id.apply_limit);


            SwipeRefreshUtil.SetSwipeRefreshColors.Invoke(_swipeRefresh);
            // The pull gesture is disabled; the layout serves only as a loading spinner that
            // UpdateLoadingUi turns on and off.
            _swipeRefresh.Enabled = false;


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
            InnerOnStop();
            base.OnStop();
        }

        /// <summary>
        /// Returns null by default. In that case the non-VIP paths skip every write to the payment,
        /// and GiftCardUiUtil receives null checkout data.
        /// </summary>
        protected virtual TeeTimeCheckoutData GetCheckoutData() => null;

        protected virtual void InnerOnStart()
        {
            // Registration comes first, so manager callbacks from here on reach this fragment.
            GetPaymentManager().GiftCardPaymentPresenter = this;

            _applyBalanceView.Click += OnToggleApplySwitch;
            _applyBalanceSwitch.CheckedChange += OnApplyGiftCardChange;
            _addGiftCardAction.Click += OnAddGiftCard;
            _giftCardTermsView.Click += GiftCardTermsClick;

            // SetStaticGiftCardScreenUi takes only this fragment; the values that depend on wallet
            // and checkout data come from OnUiThreadUpdateUi next.
            GiftCardUiUtil.SetStaticGiftCardScreenUi(this);

            OnUiThreadUpdateUi();
            UpdateLoadingUi();
        }

        private void GiftCardTermsClick(object sender, EventArgs e)
        {
            OpenUrlUtil.OpenInnerWebView(this.Context, PaymentManagerResource.GiftCardContactURL);
            
        }

        protected virtual void InnerOnResume()
        {
            BaseCheckoutModuleActivity.SetScreenTitle(this, PaymentManagerResource.GiftCardScreenTitle);
        }

        protected virtual void InnerOnStop()
        {
            // Clearing the presenter stops manager callbacks from reaching a stopped fragment.
            // Removing each handler keeps the next OnStart from subscribing it a second time,
            // which would run each click twice.
            GetPaymentManager().GiftCardPaymentPresenter = null;
            _applyBalanceView.Click -= OnToggleApplySwitch;
            _applyBalanceSwitch.CheckedChange -= OnApplyGiftCardChange;
            _addGiftCardAction.Click -= OnAddGiftCard;
            _giftCardTermsView.Click -= GiftCardTermsClick;

            // Stops the spinner so it is not left running if the fragment stops during a load.
            SwipeRefreshUtil.StopRefreshing(_swipeRefresh);
        }

        /// <summary>
        /// Tapping the label flips the switch, which raises CheckedChange, so OnApplyGiftCardChange
        /// runs just as it does for a direct tap on the switch.
        /// </summary>
        protected virtual void OnToggleApplySwitch(object sender, EventArgs args)
        {
            // Also perform the value change through expected listeners
            _applyBalanceSwitch.Toggle();
        }

        /// <summary>
        /// CheckedChange also fires when the IsApplyBalance setter changes Checked from code, so a
        /// UI refresh writes the shown state back into the invoice or payment.
        /// </summary>
        protected virtual void OnApplyGiftCardChange(object sender, Switch.CheckedChangeEventArgs args)
        {
            if (ForVIPCheckout)
            {
                VIPInvoice.IsGiftCardApplied = args.IsChecked;
            }
            else
            {
                PaymentData payment = GetCheckoutData()?.Payment;
                if (payment != null)
                {
                    payment.IsApplyGiftCard = args.IsChecked;
                }
            }
        }

        protected virtual void OnAddGiftCard(object sender, EventArgs args)
        {
            string giftCardNumber = _numberInput.GetUnspacedInput();
            bool giftCardNumberValid = !string.IsNullOrWhiteSpace(giftCardNumber);
            // Both fields are checked before returning, so the number and PIN errors appear
            // together. An empty Error string clears a previous error.
            _numberInputLabel.Error = giftCardNumberValid
                ? ""
                : PaymentManagerResource.ErrorGiftCardNumberRequired;

            // Text can be null, hence the null-conditional. A PIN of only spaces trims to empty
            // and fails the check.
            string giftCardPin = _pinInput.Text?.Trim();
            bool giftCardPinValid = !string.IsNullOrWhiteSpace(giftCardPin);
            _pinInputLabel.Error = giftCardPinValid
                ? ""
                : PaymentManagerResource.ErrorGiftCardPinNumberRequired;

            if (!giftCardNumberValid || !giftCardPinValid)
            {
                return;
            }

            AddGiftCard?.Invoke(null, new GiftCardEventArgs(giftCardNumber, giftCardPin));
        }

        /// <summary>
        /// Shared by UpdateLoadingUi and the IsAddActionEnabled setter, so overriding it changes
        /// both.
        /// </summary>
        protected virtual bool IsLoading() => GetPaymentManager().IsLoadingGiftCard();

        protected virtual void OnUiThreadUpdateUi()
        {

            if (ForVIPCheckout)
            {

                // Any null along the invoice chain falls back to the default currency code.
                string currencyCode = VIPInvoice?.ProductInvoice?.CurrencyCode ??
                                      TeeTimeCheckoutFlowResource.DefaultCurrencyCode;
                GiftCardUiUtil.UpdateGiftCardScreenVIPSCreenUi(this, VIPWallet, currencyCode, (decimal)TotalMax,
                    VIPInvoice.IsGiftCardApplied);
            }
            else
            {
                GiftCardUiUtil.
                    UpdateGiftCardScreenUi(this, GetPaymentManager().Wallet, GetPaymentManager().GuestWallet, GetCheckoutData());
            }
        }

        public void UpdateLoadingUi()
        {
            // This will almost always incorrectly try to hide a spinner
            // that hasn't started when screen initializes.
            // The 'Refreshing' boolean flag in the control is read+write accessible.
            // But internally the control defaults to true when initialized, so it'll 
            //  read true at init then:
            //   Setting true = do nothing
            //   Setting false = hide the spinner
            // So we must do our own handling of the boolean control
            _swipeRefresh.Post(() => _swipeRefresh.Refreshing = IsLoading());

            // The add action needs both an idle manager and IsAddActionEnabled. The number input
            // needs only an idle manager, and the PIN input is left as it is.
            RunOnUiThread(() =>
            {
                var enableOnLoadEnd = !IsLoading();
                _addGiftCardAction.Enabled = enableOnLoadEnd && IsAddActionEnabled;
                _numberInput.Enabled = enableOnLoadEnd;
            });
        }

        /// <summary>
        /// Entry point for the manager. It can be called from any thread because the refresh is
        /// posted to the UI thread.
        /// </summary>
        public void UpdateUi() => RunOnUiThread(OnUiThreadUpdateUi);

        public void OnAddGiftCardResult(GiftCard giftCard)
        {
            RunOnUiThread(() =>
            {
                // Clear input values
                _numberInput.Text = string.Empty;
                _pinInput.Text = string.Empty;
                // VIP path: the manager's wallet replaces VIPWallet only when it is non-null. The
                // card is then marked applied if the wallet's gift card total in the invoice
                // currency is above zero. A null VIPWallet makes the lifted comparison null > 0
                // false, which leaves the flag as it was.
                if (ForVIPCheckout && VIPInvoice != null)
                {
                    var wallet = GetPaymentManager().Wallet;
                    if (wallet != null) { 
                        VIPWallet = wallet;
                    }

                    if (!string.IsNullOrWhiteSpace(VIPInvoice?.ProductInvoice?.CurrencyCode) &&
                        (VIPWallet?.GetGiftCardTotal(VIPInvoice.ProductInvoice.CurrencyCode) > 0))
                    {
                        VIPInvoice.IsGiftCardApplied = true;
                    }
                }
                else
                {
                    if (GetCheckoutData() != null)
                    {
                        // Non-VIP path: any successful add marks the gift card as applied on the
                        // checkout payment.
                        GetCheckoutData().Payment.IsApplyGiftCard = true;
                    }
                }

                var giftCardAddedMessage = PaymentManagerResource.GiftCardAddedMessage(giftCard);
                ShowAcknowledgeDialog(giftCardAddedMessage);

                // Runs after the apply flags change, so the switch and totals show the new state.
                OnUiThreadUpdateUi();
            });
        }

        public void OnAddGiftCardException(Exception exception)
        {
            RunOnUiThread(() => OnUiThreadOnAddGiftCardException(exception));
        }

        protected virtual void OnUiThreadOnAddGiftCardException(Exception exception)
        {
            // Converts the exception to user-facing text; the form inputs are not cleared on this
            // path, so the user can correct them.
            string errorMessage = CheckoutModuleExceptionUtil.GetGiftCardErrorMessage(exception);
            ShowErrorAcknowledgeDialog(errorMessage);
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

        public string UseAddHeaderText
        {
            set => _useAddHeaderView.Text = value;
        }

        public bool IsApplyVisible
        {
            // Gone removes the container from the layout instead of leaving blank space.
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

        public string GiftCardTermsText
        {
            // The terms string is parsed as HTML, so markup in it is rendered rather than shown as
            // text.
            set => _giftCardTermsView.TextFormatted = UIUtil.FromHtml(value);
        }

        public string NumberInputHint
        {
            set => _numberInputLabel.Hint = value;
        }

        public string PinNumberInputHint
        {
            set => _pinInputLabel.Hint = value;
        }

        public string AddActionText
        {
            set => _addGiftCardAction.Text = value;
        }

        /// <summary>
        /// Keeps the requested state apart from the button's actual Enabled value, so
        /// UpdateLoadingUi can combine it again with the loading state.
        /// </summary>
        private bool _isAddActionEnabled;

        public bool IsAddActionEnabled
        {
            get => _isAddActionEnabled;
            set
            {
                _isAddActionEnabled = value;
                // While loading, the button stays disabled even when set to true. For example,
                // setting true during a load gives Enabled false, and UpdateLoadingUi enables the
                // button once IsLoading turns false.
                _addGiftCardAction.Enabled = _isAddActionEnabled && !IsLoading();
            }
        }

        public string ApplyLimitText
        {
            set => _applyLimitView.Text = value;
        }

        public bool IsApplyLimitVisible
        {
            set => _applyLimitView.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
