/*
 * Runs the tee-time checkout screen as an abstract fragment. It builds a view adapter, connects
 * the adapter's events to handlers, and acts as the presenter that the tee-time checkout manager,
 * payment manager, promo view model and membership pop-up service call back into. User changes
 * such as the VIP switch, split payment, promo codes, donations, protection and loyalty points
 * update the shared CheckoutData and then raise QueryCheckoutInvoice. Results come back through
 * OnQueryCheckoutInvoiceResult, which refreshes the screen on the UI thread. Purchases raise
 * OnPurchase, and failures return as exceptions or preconditions that become dialogs, whose
 * integer codes OnDialogAction routes. The order of lifecycle calls matters: OnAttach builds the
 * listener delegates that OnCreateView subscribes, OnStart registers this fragment as presenter
 * and OnStop clears that registration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using CyleRa.Checkout.Droid.PaymentView;
using CyleRa.Checkout.Droid.PromoSelector;
using CyleRa.Checkout.Droid.SplitPaymentView;
using CyleRa.Checkout.Droid.TeeTimeCheckoutView;
using CyleRa.Checkout.Droid.Util;
using CyleRa.Checkout.Droid.ViewHolders;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.Order;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Checkout.Model.RedeemPromoCodes;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Checkout.Service.Manager.TeeTimeCheckout;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Presenter;
using CyleRa.Checkout.Service.RedeemPromoCodes;
using CyleRa.Checkout.Service.Util;
using CyleRa.Checkout.Service.Views;
using CyleRa.Checkout.Service.Xception;
using CyleRa.Checkout.VIP;
using CyleRa.Checkout.VIP.Droid;
using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.Services.Common.EventArguments;
using Cylera.Mobile.Services.IoC;

namespace CyleRa.Checkout.Droid {
    /// <summary>
    /// Subclasses supply the managers, sub-screens and layout views through the abstract members
    /// below. This class holds the shared flow logic and keeps no copy of the checkout state; it
    /// reads that state through CheckoutData every time.
    /// </summary>
    public abstract class BaseTeeTimeCheckoutFragment : BaseCheckoutFlowFragment, IInvoiceGolferCountProvider,
        ITeeTimeCheckoutPresenter, IPaymentLoadingListener, PaymentView.IAddPromoCodeListener, IOnBackListener,
        IPromoCodeViewManager, ISCAStageIdFound, IMembershipPopUpPresenter {
        /// <summary>
        /// Request codes for the dialogs this screen opens. OnDialogAction compares the returned
        /// code against them to pick a handler, so each value must stay distinct from the others
        /// and from codes the base class handles.
        /// </summary>
        protected static int AuthenticationInconsistencyDialogCode = 201;
        protected static int SelectPaymentDialogCode = 202;
        protected static int RestrictedRateDialogCode = 203;
        protected static int RemoveVipPurchaseDialogCode = 204;
        protected static int AcceptAgreementsDialogCode = 205;
        protected static int SidecartCreateAccountDialogCode = 206;
        protected static int InvalidVipPaymentMethodDialogCode = 207;

        /// <summary>
        /// The manager is asked on every access, so this always reflects the manager's current
        /// data. A null FinalCheckoutInvoice is treated as "final checkout not initialized yet",
        /// both by OnStart and by the estimate flag in SetViewAdapterProperties.
        /// </summary>
        protected override TeeTimeCheckoutData CheckoutData { get => GetTeeTimeCheckoutManager().CheckoutData; }

        protected TeeTimeInvoice FinalCheckoutInvoice { get => CheckoutData.FinalCheckoutInvoice; }

        /// <summary>
        /// Created and initialized only in OnCreate when there is no saved state;
        /// OnUiThreadUpdateUi checks it for null before using it.
        /// </summary>
        protected PromoCodeViewModel PromoCodeViewModel;

        //View Event Listeners
        protected EventHandler OnSplitPaymentChangeListener;
        /// <summary>
        /// These delegate fields are filled by SetEventListeners during OnAttach. Keeping them in
        /// fields lets OnCreateView subscribe the same instances that UnsubscribeViewAdapter
        /// removes later.
        /// </summary>
        protected EventHandler OnSplitPaymentOverlayListener;
        protected EventHandler ShowDelayedPaymentDetailsListener;
        protected EventHandler ShowPrepaidRequiredDetailsListener;
        protected EventHandler<int> ShowBayReservationDetailsListener;
        protected EventHandler<List<CharitableDonation>> OnDonationChangeListener;
        protected EventHandler OnCheckoutPurchaseListener;

        /// <summary>
        /// Lives on the fragment instance rather than on the view, so it survives a view
        /// re-creation; OnCreateView saves its state and detaches it before replacing it.
        /// </summary>
        protected TeeTimeCheckoutView.TeeTimeCheckoutViewAdapter viewAdapter;

        /// <summary>
        /// Set when the promo selector sheet is presented. While it is non-null, each invoice
        /// result also pushes new due and discount totals into the selector.
        /// </summary>
        protected PromoSelectorFragment promoSelectorFragment;

        /// <summary>
        /// Holds the bottom sheet shown most recently; ClosePromoSelectorBottomSheet and IsBusy act
        /// on this instance only.
        /// </summary>
        protected CheckoutBottomSheetDialogFragment BottomDialog;

        public override void OnCreate(Android.OS.Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);
            // The flags are switched on and the promo view model created only on a fresh creation,
            // so these one-time settings are not redone when the fragment is rebuilt from a saved
            // bundle.
            if (savedInstanceState == null) {
                //initialize just once
                CheckoutData.ShowRestrictedRate = true;
                CheckoutData.ShowVipAddSuccess = true;
                PromoCodeViewModel = CreateViewModel();
                PromoCodeViewModel.Init();
            }
        }

        /// <summary>
        /// This is a virtual factory so a subclass can supply its own view model. The fragment
        /// passes itself as the promo-code view manager and the tee-time manager as the data
        /// source.
        /// </summary>
        protected virtual PromoCodeViewModel CreateViewModel() => new PromoCodeViewModel(this, GetTeeTimeCheckoutManager());

        public override void OnAttach(Context context) {
            base.OnAttach(context);
            // The listener delegates must exist before OnCreateView runs, because that method adds
            // these fields to the adapter's events; adding a null delegate would attach nothing.
            SetEventListeners();
        }

        /// <summary>
        /// Counts how many upcoming VIP-add success messages to skip. OnConfirmRemoveVipPurchase
        /// sets it to 2 for a negative button, and ShowAddVipPurchaseSuccess post-decrements it on
        /// each call.
        /// </summary>
        private int _isRemoveVipCancel = 0;
        /// <summary>
        /// Set when the user cancels the invalid-VIP-payment dialog. On the next VIP switch-off,
        /// OnAuthenticatedPurchaseVip skips the remove-confirmation dialog once and then clears
        /// this flag.
        /// </summary>
        private bool _isInvalidVipPaymentCancel = false;
        /// <summary>
        /// Cached from the opt-in manager in OnCreateView and copied into each new adapter.
        /// </summary>
        private bool _userIsUsBased = false;
        private bool universalOptinConfigEnabled;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
            // On a re-created view of the same instance, the old adapter's state is written into
            // the bundle, and a bundle is created if none was passed. The old adapter's handlers
            // are then removed, so RestoreInstanceState on the new adapter keeps the earlier
            // selections.
            if (viewAdapter != null) {
                if (savedInstanceState == null) savedInstanceState = new Bundle();
                viewAdapter.SaveInstanceState(savedInstanceState);
                UnsubscribeViewAdapter(viewAdapter);
            }

            _userIsUsBased = GetOptinCheckoutManager().IsUSBasedAccount();
            universalOptinConfigEnabled = GetOptinCheckoutManager().OptinConfigEnabled();
            
            // Each handler is removed before it is added because OnCreateView can run several
            // times on one fragment instance. This keeps a single subscription, and removing a
            // handler that is not attached does nothing.
            GetOptinCheckoutManager().OnUserOptInStatusReceived -= OnUserOptInStatusReceived;
            GetOptinCheckoutManager().OnUserOptInStatusReceived += OnUserOptInStatusReceived;

            GetOptinCheckoutManager().OnUserOptInStatusError -= OnUserOptInStatusError;
            GetOptinCheckoutManager().OnUserOptInStatusError += OnUserOptInStatusError;

            // A successful PayPal tokenization goes to Service_OnTokenizationSuccessful, which
            // stores the order id and starts the purchase.
            GetPayPalManager().OnTokenizationSuccessful += Service_OnTokenizationSuccessful;
            viewAdapter = MakeViewAdapter();
            // The adapter restores from the bundle together with the current VIP-purchasing flag.
            // The bundle may be the one built just above from the previous adapter.
            viewAdapter.RestoreInstanceState(savedInstanceState, CheckoutData.IsPurchasingVip);

            viewAdapter.OnKeyActionEvent += OnUserActionListener;
            // Removing a promo chip goes through the promo view model with the code carried in
            // e.Value. AddPromoCode makes the same call but passes true as the last argument.
            viewAdapter.OnRemovePromoCodeEvent += (s, e) => PromoCodeViewModel.AddOrRemoveSelectedPromoCode(false, e.Value, false);
            // These are plain delegate properties rather than events, so each new adapter simply
            // receives them by assignment.
            viewAdapter.OnEstimatedSavingsClickAction = OnEstimatedSavingsClick;
            viewAdapter.OnPriceDetailsExpanded = OnPriceDetailsExpanded;
            viewAdapter.OnSplitPaymentChangeEvent += OnSplitPaymentChangeListener;
            viewAdapter.OnSplitPaymentOverlayEvent += OnSplitPaymentOverlayListener;
            viewAdapter.ShowDelayedPaymentDetailsEvent += ShowDelayedPaymentDetailsListener;
            viewAdapter.ShowPrepaidRequiredDetailsEvent += ShowPrepaidRequiredDetailsListener;
            viewAdapter.ShowBayReservationDetailsEvent += ShowBayReservationDetailsListener;
            // Side-cart purchase changes reported by the VIP product go through
            // IsPurchaseingSideCart; UnsubscribeViewAdapter removes this subscription.
            CheckoutData.VipProduct.IsPurchasingSideCart += IsPurchaseingSideCart;
            ServiceLocator.Get<IMembershipPopUpService>().VipPopUpActionSelected += VipPopUpActionSelected;

            viewAdapter.OnDonationChangeEvent += OnDonationChangeListener;
            viewAdapter.ShowCustomCharityAmountView += ShowCharityCustomView;
            viewAdapter.IsUsBasedAccount = _userIsUsBased;
            viewAdapter.IsOptinConfigEnabled = universalOptinConfigEnabled;
            viewAdapter.ShowCvvInfoAction = ShowCvvInfoAction;
            viewAdapter.ToggleAddTeeTimeProtection = ToggleTeeTimeProtection;
            viewAdapter.ToggleLoyaltyPointsEvent = ToggleLoyaltyPoints;
            viewAdapter.TrackLoyaltyImpression = TrackLoyaltyImpression;

            ServiceLocator.Get<IMembershipPopUpService>().Presenter = this;
            

            // The policy text, the purchase button and the alternate tee-time section are filled
            // only after the subclass has built the layout, because each of them finds its views
            // through the abstract getters.
            var mainView = CreateRootView(viewAdapter, inflater, container);
            SetPoliciesAgreementUi();
            OnUiThreadUpdateActionUi();
            UpdateAlternateTeeTimeUi();
            return mainView;
        }

        /// <summary>
        /// Writes a loyalty impression summary to debug output only. The location is "SideCart"
        /// while VIP is being purchased and "TeeTime" otherwise. Every value is read through
        /// null-conditional access, so missing loyalty info or subscription data prints as empty.
        /// </summary>
        protected virtual void TrackLoyaltyImpression() {
            System.Diagnostics.Debug.WriteLine("TrackLoyaltyImpression");
            var email = GetAccountManager().EmailAddress;
            var subscription = GetVIPAccountManager().GetActiveProductSubscription(email);
            var location = CheckoutData.IsPurchasingVip ? "SideCart" : "TeeTime";
            System.Diagnostics.Debug.WriteLine("\tAction:     Impression");
            System.Diagnostics.Debug.WriteLine("\tLocation:   "+ location);
            System.Diagnostics.Debug.WriteLine($"\tPTS Avail:  {viewAdapter.LoyaltyInfo?.TotalPointsAvailable}");
            System.Diagnostics.Debug.WriteLine($"\tPTS Redeem: {viewAdapter.LoyaltyInfo?.TotalPointsToRedeem}");
            System.Diagnostics.Debug.WriteLine($"\tDiscount:   {viewAdapter.LoyaltyInfo?.AllowedLoyaltyDiscountAmount}");
            System.Diagnostics.Debug.WriteLine($"\tMembership: {subscription?.Result?.Data?.ProductId}|{subscription?.Result?.Data?.ProductPriceId}|{subscription?.Result?.Data?.Product?.ProductTypeId}");
        }

        public virtual void ToggleLoyaltyPoints(bool enabled) {
            // CheckoutData flips its own loyalty state; the enabled argument is not consulted. The
            // invoice is then re-queried with the promo codes already on the final invoice. If
            // there is no final invoice, or SplitPromoCodes returns something other than a
            // List<string>, an empty list is sent.
            CheckoutData.ToggleLoyaltyPoints();
            var promoCodes = FinalCheckoutInvoice?.SplitPromoCodes() as List<string> ?? new List<string>();
            TriggerQueryCustomerInvoice(promoCodes);
        }

        protected virtual void ToggleTeeTimeProtection(bool adding) {
            // The flag is stored first so the re-queried invoice includes or drops protection. The
            // same promo-code carry-over as for loyalty points applies, and then the loading state
            // is redrawn.
            CheckoutData.IsTeeTimeProtectionAdded = adding;
            var promoCodes = FinalCheckoutInvoice?.SplitPromoCodes() as List<string> ?? new List<string>();
            TriggerQueryCustomerInvoice(promoCodes);
            UpdateLoadingUi();
        }

        protected virtual void VipPopUpActionSelected(object sender, MembershipPopupEventArgs args) {
            // Only the PurchaseMembershipSuccessFinish action marks the interstitial as selected.
            // Every action, successful or not, pops the top back-stack entry on the UI thread.
            var showDialogPurchaseSuccess = args.MembershipPopUpAction == MembershipPopUpAction.PurchaseMembershipSuccessFinish;
            if (showDialogPurchaseSuccess) {
                CheckoutData.VipProduct.InterstitialSelected = showDialogPurchaseSuccess;
            }
            this.RunOnUiThread(() => {
                FragmentManager.PopBackStack();
            });
        }

        protected virtual void IsPurchaseingSideCart(bool? isPurchasing) {
            // A value means the side cart reported purchase on or off, which is handled exactly
            // like a change of the VIP switch. A null value only refreshes the UI.
            if (isPurchasing.HasValue) {
                this.OnPurchaseVipChangeListener(this, new BoolEventArgs(isPurchasing.GetValueOrDefault()));
            } else {
                OnUiThreadUpdateUi();
            }
        }

        protected virtual void OnPriceDetailsExpanded() {
            OnUiThreadUpdateUi();
        }

        protected virtual void ShowCharityCustomView(CharitableDonation.SelectedDonation type, Android.Graphics.Color color, CharityConfig item, decimal due) {
            // The custom-amount sheet receives a callback that closes the current bottom sheet,
            // and the sheet is shown through the shared bottom-sheet helper.
            var customCharityAmountView = new CharityCustomFragment(color, item, type, due, () => ClosePromoSelectorBottomSheet());
            PresentBottomSheetDialogFragment(TeeTimeCheckoutFlowResource.CharityDonationText, customCharityAmountView);
        }

        protected virtual void ShowCvvInfoAction() {
            var toast = Toast.MakeText(Context, TeeTimeCheckoutFlowResource.CvvInfo, ToastLength.Short);
            toast.Show();
        }

        protected virtual void OnEstimatedSavingsClick(EstimatedSavings estimatedSavings) {
            // Dialog code 0 matches none of this class's codes, so a button press on this dialog
            // falls through to base.OnDialogAction.
            ShowActionDialog(TeeTimeCheckoutFlowResource.EstimatedSavings, estimatedSavings.EstimatedSavingsActionText,
                TeeTimeCheckoutFlowResource.Close, 0);
        }

        protected virtual void Service_OnTokenizationSuccessful(object sender, string e) {
            // The PayPal order id must be stored on the payment before the purchase event is
            // raised. The policy agreement is read at this moment, not at the time tokenization
            // started.
            CheckoutData.Payment.PayPalDirectPaymentOrderId = e;
            OnPurchaseTeeTime(GetPolicyAgreement());
        }

        public override void OnStart() {
            base.OnStart();
            // If a purchase already succeeded, the screen goes straight to confirmation and
            // registers no listeners. Otherwise it registers as presenter and loading listener and
            // hooks the purchase button, and OnStop reverses all three.
            if (CheckoutData?.IsPurchaseSuccessful() == true) {
                ContinueToConfirmation();
            }
            else {
                GetTeeTimeCheckoutManager().CheckoutPresenter = this;
                GetPaymentManager().PaymentLoadingListener = this;
                GetCheckoutPurchaseAction().Click += OnCheckoutPurchaseListener;
                // Final checkout is started only when no final invoice exists yet, so returning
                // from a sub-screen keeps the current invoice instead of rebuilding it.
                if (FinalCheckoutInvoice == null) {
                    OnCheckoutStart();
                }

                // The opt-in status is requested only while it is unknown; the answer arrives in
                // OnUserOptInStatusReceived or OnUserOptInStatusError.
                if(!GetOptinCheckoutManager().UserOptInStatus.HasValue) {
                    GetOptinCheckoutManager().TriggerGetUserOptInStatus();
                }

                OnUiThreadUpdateUi();
                ShowPopUpDisplays();
            }
        }

        public override void OnResume() {
            base.OnResume();
            OnSetScreenTitle();
            // Runs on every resume, so a sign-in finished on another screen is picked up as soon
            // as checkout comes back to the front.
            UpdateAuthenticatedGuestState();
        }

        protected virtual void OnSetScreenTitle() => BaseCheckoutModuleActivity.SetScreenTitle(this, TeeTimeCheckoutFlowResource.TeeTimeCheckoutScreenTitle);

        public override void OnSaveInstanceState(Bundle outState) {
            base.OnSaveInstanceState(outState);
            // The null check covers a save before any view was created.
            viewAdapter?.SaveInstanceState(outState);
        }

        public override void OnStop() {
            // Reverses the registrations made in OnStart. After this, the managers no longer point
            // at this fragment as presenter, and the purchase button no longer triggers it.
            GetTeeTimeCheckoutManager().CheckoutPresenter = null;
            GetPaymentManager().PaymentLoadingListener = null;
            GetCheckoutPurchaseAction().Click -= OnCheckoutPurchaseListener;
            base.OnStop();
        }

        public override void OnDestroyView() {
            // The adapter itself stays in the field. OnCreateView calls UnsubscribeViewAdapter on
            // it again before building a new one, and removing handlers that are already gone does
            // nothing.
            UnsubscribeViewAdapter(viewAdapter);
            base.OnDestroyView();
        }

        protected virtual void SetEventListeners() {
            // The sender must be the SwitchCompat. When split payment isn't enabled for this
            // checkout, the switch is forced back off and a notice is shown. Otherwise the new
            // state is stored and the invoice re-queried. In this path a null final invoice casts
            // to a null promo list.
            OnSplitPaymentChangeListener = (sender, e) => {
                SwitchCompat s = sender as SwitchCompat;
                if (!CheckoutData.IsSplitPaymentEnabled) {
                    s.Checked = false;
                    PresentSplitPaymentNotEnabled();
                } else {
                    CheckoutData.IsSplitPaymentOn = s.Checked;
                    TriggerQueryCustomerInvoice((List<string>)FinalCheckoutInvoice?.SplitPromoCodes());
                }
            };
            OnSplitPaymentOverlayListener = (sender, e) => { PresentSplitPaymentOverlay(); };
            ShowDelayedPaymentDetailsListener = (sender, e) => { PresentDelayedPaymentDetails(); };
            ShowPrepaidRequiredDetailsListener = (sender, e) => { PresentPrepaidRequiredDetails(); };
            ShowBayReservationDetailsListener = (sender, e) => { PresentBayReservationDetails(e); };
            // The donation change is applied through RunOnUiThread. The adapter properties are
            // rebuilt and refreshed from the stored donations without re-querying the invoice.
            OnDonationChangeListener = (sender, e) => {
                RunOnUiThread(() => {
                    CheckoutData.SetDonations(e);
                    SetViewAdapterProperties();
                    RefreshViewAdapterSafely();
                });
            };
            // The policy agreement is read when the button is clicked, so the user's latest choice
            // is the one that counts.
            OnCheckoutPurchaseListener = (sender, e) => OnPurchaseTeeTime(GetPolicyAgreement());
        }

        protected virtual TeeTimeCheckoutViewAdapter MakeViewAdapter() => new TeeTimeCheckoutViewAdapter(Activity);

        /// <summary>
        /// Removes handlers from the given adapter and the side-cart subscription from the VIP
        /// product. It is called for the old adapter before a new one is made and again when the
        /// view is destroyed.
        /// </summary>
        protected virtual void UnsubscribeViewAdapter(TeeTimeCheckoutViewAdapter va) {
            va.OnKeyActionEvent -= OnUserActionListener;
            va.OnRemovePromoCodeEvent -= (s, e) => PromoCodeViewModel.AddOrRemoveSelectedPromoCode(false, e.Value, false);
            va.OnPurchaseVipChangeEvent -= OnPurchaseVipChangeListener;
            va.OnSplitPaymentChangeEvent -= OnSplitPaymentChangeListener;
            va.OnSplitPaymentOverlayEvent -= OnSplitPaymentOverlayListener;
            va.ShowDelayedPaymentDetailsEvent -= ShowDelayedPaymentDetailsListener;
            va.ShowBayReservationDetailsEvent -= ShowBayReservationDetailsListener;
            va.OnDonationChangeEvent -= OnDonationChangeListener;
            va.ShowCustomCharityAmountView -= ShowCharityCustomView;
            CheckoutData.VipProduct.IsPurchasingSideCart -= IsPurchaseingSideCart;
        }

        /// <summary>
        /// Returns whether a pop-up was shown; here only the restricted-rate dialog is checked.
        /// </summary>
        protected virtual bool ShowPopUpDisplays() {
            return ShowRestrictedRate();
        }

        protected virtual void OnCheckoutStart() {
            TriggerInitializeFinalCheckout();
        }

        protected virtual void OnUserActionListener(object sender, StringEventArgs args) {
            // Action keys are compared in order and the first match wins; a key that matches none
            // is ignored. PurchaseTeeTime follows the same path as the purchase button.
            var key = args.Value;
            if (key == CheckoutActionKey.VipMore) ShowWebView(TeeTimeCheckoutFlowResource.VipMoreUrl);
            else if (key == CheckoutActionKey.SelectPayment) OpenManagePayments();
            else if (key == CheckoutActionKey.GiftCardPayment) ShowManageGiftCards();
            else if (key == CheckoutActionKey.AddPromoCode) ShowManagePromoCodes();
            else if (key == CheckoutActionKey.TotalDueIsZero) PromoCodeViewModel.GetTotalDueIsZeroDialog();
            else if (key == CheckoutActionKey.AccountCreditPayment) ShowManageAccountCredit();
            else if (key == CheckoutActionKey.VoxPolicy) ShowWebView(TeeTimeCheckoutFlowResource.VoxPolicyUrl, true);
            else if (key == CheckoutActionKey.TeeTimePolicyAgreement) ShowTeeTimePolicyAgreement();
            else if (key == CheckoutActionKey.PurchaseTeeTime) OnPurchaseTeeTime(GetPolicyAgreement());
            else if (key == CheckoutActionKey.SelectGolfBrands) OnBrandSelected();
        }

        /// <summary>
        /// True while either the checkout manager or the payment manager reports loading;
        /// OnUiThreadUpdateActionUi uses it to disable the purchase button.
        /// </summary>
        protected virtual bool IsLoading { get => GetTeeTimeCheckoutManager().IsLoading() || GetPaymentManager().IsLoading(); }

        protected virtual bool IsUserActionAllowed() {
            return GetTeeTimeCheckoutManager().IsUserActionAllowed();
        }

        protected virtual void OnAddVipPurchaseChange() {
            // Re-queries the invoice after a VIP change and keeps the promo codes already applied,
            // or sends an empty list when there is no final invoice.
            var promoCodes = FinalCheckoutInvoice?.SplitPromoCodes() as List<string> ?? new List<string>();
            TriggerQueryCustomerInvoice(promoCodes);
        }

        protected virtual void TriggerInitializeFinalCheckout() {
            // The event carries no sender or arguments. With no subscriber nothing happens,
            // because the call is null-conditional.
            InitializeFinalCheckout?.Invoke(null, null);
        }

        protected virtual void TriggerQueryCustomerInvoice(List<string> promoCodes = null) {
            // The event arguments are built from current state. For example, with 4 golfers, codes
            // ["A"], VIP on and split off, the event carries (4, ["A"], true, false). Calling with
            // no list sends null as the promo codes.
            var golferCount = GetGolferCount();
            var isPurchasingVip = CheckoutData.IsPurchasingVip;
            var isSplitPaymentOn = CheckoutData?.IsSplitPaymentOn ?? false;
            QueryCheckoutInvoice?.Invoke(null, new CheckoutInvoiceEventArgs(golferCount, promoCodes, isPurchasingVip, isSplitPaymentOn));
        }

        protected virtual void UpdateAuthenticatedGuestState() {
            // UpdateAuthenticateState takes the current sign-in state and returns the flag that
            // drives both branches below.
            var isAuthenticated = GetAccountManager().IsAuthenticated();
            var isGuestAuthenticated = CheckoutData.UpdateAuthenticateState(isAuthenticated);

            // A guest who started a VIP purchase has the VIP switch settled here from that flag.
            // The UI is refreshed only when the flag is true.
            if (CheckoutData.IsGuestPurchasingVip) {
                OnGuestAuthenticateVipPurchase(isGuestAuthenticated);
                if (isGuestAuthenticated) OnUiThreadUpdateUi();
            }

            // A true flag also re-raises InitializeFinalCheckout, so the invoice is rebuilt for
            // the signed-in account.
            if (isGuestAuthenticated) {
                TriggerInitializeFinalCheckout();
            }
        }

        protected virtual void ShowWebView(string url, bool openInWebView = false) {
            // Like the other navigation helpers, this does nothing while the checkout manager
            // disallows user actions, for example during loading.
            if (!IsUserActionAllowed()) {
                return;
            }

            // Errors from opening the URL are handed to OnWebViewException, which only logs them.
            OpenUrlUtil.OpenUrl.Invoke(this, url, exception => OnWebViewException(exception));
        }

        protected virtual void OnWebViewException(Exception e) {
            Console.WriteLine($"Web view exception {e}");
        }

        protected virtual void OpenManagePayments() {
            if (!IsUserActionAllowed()) {
                return;
            }
            // The payment manager screen is opened through the shared checkout-flow navigation.
            ShowCheckoutFlowFragment(NewPaymentManagerFragment());
        }

        protected virtual void ShowManageGiftCards() {
            if (!IsUserActionAllowed()) {
                return;
            }
            ShowCheckoutFlowFragment(NewGiftCardManagerFragment());
        }

        protected virtual void ShowManagePromoCodes() {
            if (!IsUserActionAllowed()) {
                return;
            }

            ShowPromoCodeDialog(PaymentManagerResource.PromoCode);
        }

        protected virtual void ShowPromoCodeDialog(string title, string message = "", string promoCode = "", string tag = "promoCodeDialog") {
            // The tag check keeps at most one dialog per tag. The error variant uses its own tag,
            // so it can open even while the normal promo dialog exists. The target is this
            // fragment, which implements PaymentView.IAddPromoCodeListener.
            if (FragmentManager.FindFragmentByTag(tag) == null) {
                var fragment = AddPromoDialogFragment.NewInstance(title, message, promoCode);
                fragment.SetTargetFragment(this, 0);
                fragment.Show(FragmentManager, tag);
            }
        }

        public virtual void AddPromoCode(string promoCode) {
            // Codes listed in the VIP offer's restricted list are rejected on the device by exact
            // match. The invalid-code dialog reopens prefilled with the rejected text, and every
            // other code goes to the view model.
            var restrictedPromoCodes = CheckoutData?.VipProduct?.CustomerProductOffer?.RestrictedPromoCodes;
            if (restrictedPromoCodes != null && restrictedPromoCodes.Contains(promoCode)) {
                Console.WriteLine("Restricted PromoCode entered " + promoCode);
                ShowPromoCodeAddError(PaymentManagerResource.ErrorInvalidPromoCode, promoCode);
            } else PromoCodeViewModel.AddOrRemoveSelectedPromoCode(false, promoCode, true);
        }

        protected virtual void ShowPromoCodeAddSuccessMessage(string message) {
            ShowActionDialog(PaymentManagerResource.AddPromoSuccessTitle, message, TeeTimeCheckoutFlowResource.AcknowledgeDialogAction);
        }

        protected virtual void ShowPromoCodeAddError(string errorMessage, string failPromoCode) {
            // The dialog reopens with the failed code filled in so the user can correct it, and it
            // uses a separate tag from the normal promo dialog.
            ShowPromoCodeDialog(PaymentManagerResource.InvalidCode, errorMessage, failPromoCode, "promoCodeErrorDialog");
        }

        protected virtual void UpdatePromoCodeUi(List<string> promoCodes) {
            // Updates the adapter's promo list on the UI thread; callers may be on another thread.
            this.RunOnUiThread(() => {
                viewAdapter.PromoCodes = promoCodes;
                RefreshViewAdapterSafely();
            });
        }

        protected virtual void ShowManageAccountCredit() {
            if (!IsUserActionAllowed()) {
                return;
            }

            ShowCheckoutFlowFragment(NewAccountCreditApplyFragment());
        }

        /// <summary>
        /// The members below are supplied by each platform subclass. They provide the managers, the
        /// sub-screen fragments and the views inside the root layout.
        /// </summary>
        protected abstract View NewInviteToPayView(TeeTimeInvoice checkoutInvoice);
        protected abstract View CreateRootView(TeeTimeCheckoutView.TeeTimeCheckoutViewAdapter adapter, LayoutInflater inflater, ViewGroup container);
        protected abstract TeeTimeCheckoutManager GetTeeTimeCheckoutManager();

        protected abstract CheckoutOptinManager GetOptinCheckoutManager();
        protected abstract IAccountManager GetAccountManager();
        protected abstract IPaymentManager GetPaymentManager();
        protected abstract IPayServicePresenter GetPayPalManager();
        protected abstract IVipAccountManager GetVIPAccountManager();
        protected abstract Fragment NewPaymentManagerFragment();
        protected abstract Fragment NewGiftCardManagerFragment();
        protected abstract Fragment NewAccountCreditApplyFragment();
        protected abstract Fragment NewTeeTimeConfirmationFragment();
        protected abstract Fragment NewSidecartCreateAccountFragment();
        protected abstract void RefreshViewAdapterSafely();
        protected abstract void RefresInvoiceDetails(int pos);
        protected abstract void UpdateAlternateTeeTimeUi();
        protected virtual void SetPoliciesAgreementUi() {
            // Builds one SpannableString of the full policy text and lays three clickable spans
            // over the terms, privacy and cancellation sub-strings. LinkMovementMethod is required
            // for the TextView to pass taps on to those spans.
            var policyCopy = TeeTimeCheckoutFlowResource.GetAgreeToPolicies(CheckoutData.GolfRange);
            var termsHyperlink = new HyperlinkAttributeSpan(TeeTimeCheckoutFlowResource.TermsOfUseUrl,
                url => OnPolicyUrlClicked(url, policyCopy.TermsOfUseText));
            var privacyHyperlink = new HyperlinkAttributeSpan(TeeTimeCheckoutFlowResource.PrivacyPolicyUrl,
                url => OnPolicyUrlClicked(url, policyCopy.PrivacyPolicyText));
            var cancellationHyperlink = new HyperlinkAttributeSpan(TeeTimeCheckoutFlowResource.CancellationPolicyUrl,
                url => OnPolicyUrlClicked(url, policyCopy.CancellationPolicyText));

            SpannableString attributedString = new SpannableString(policyCopy.FullPolicyText);
            SpannableStringUtil.TrySetSpan(attributedString, termsHyperlink, policyCopy.TermsOfUseText);
            SpannableStringUtil.TrySetSpan(attributedString, privacyHyperlink, policyCopy.PrivacyPolicyText);
            SpannableStringUtil.TrySetSpan(attributedString, cancellationHyperlink, policyCopy.CancellationPolicyText);

            TextView policyTextView = GetPoliciesAgreementTextView();
            policyTextView.LinksClickable = true;
            policyTextView.SetLinkTextColor(new Color(AndroidX.Core.Content.ContextCompat.GetColor(Activity, Resource.Color.control_normal)));
            policyTextView.MovementMethod = LinkMovementMethod.Instance;
            policyTextView.TextFormatted = attributedString;
        }

        protected abstract TextView GetPoliciesAgreementTextView();

        protected abstract View GetCvvInputView();
        protected abstract void ScrollToCvv();
        protected abstract TextView GetCheckoutPurchaseAction();

        protected virtual void ShowTeeTimePolicyAgreement() {
            if (!IsUserActionAllowed()) {
                return;
            }

            try {
                // The HTML is built from the display invoice and the golf range. An exception
                // thrown while building or showing the dialog goes to
                // OnTeeTimePolicyAgreementError instead of escaping.
                var html = HtmlPolicyUtil.BuildHtmlPolicy(CheckoutData.GetDisplayInvoice(), CheckoutData.GolfRange);

                var fragment = WebViewDialogFragment.NewInstance("", html, AcceptAgreementsDialogCode, TeeTimeCheckoutFlowResource.Close);
                fragment.SetTargetFragment(this, 0);
                fragment.Show(FragmentManager, "acceptPolicyTag");
            }
            catch (Exception exception) {
                OnTeeTimePolicyAgreementError(exception);
            }
        }

        protected virtual void OnTeeTimePolicyAgreementError(Exception e) {
            Console.WriteLine($"Agreement exception {e}");
        }

        protected abstract bool GetPolicyAgreement();

        protected virtual void OnPurchaseTeeTime(bool policyAgreement) {
            if (!IsUserActionAllowed()) {
                return;
            }
            var isVoxSelected = viewAdapter.IsVoxElected;
            // The split count is 1 when split payment is on and null otherwise. The VOX election
            // and the CVV come from the adapter, and the policy agreement comes from the caller.
            int? splitPaymentCount = CheckoutData.IsSplitPaymentOn ? 1 : (int?)null;
            OnPurchase?.Invoke(null,
                new TeeTimeProductPurchaseEventArgs(CheckoutData.IsPurchasingVip, isVoxSelected, splitPaymentCount, viewAdapter.CvvNumber, policyAgreement));
        }

        protected bool ShowRestrictedRate() {
            var displayed = false;
            // The message is taken on every call, even when no dialog follows. The dialog shows
            // only when the message isn't blank and the display invoice is marked rate-restricted.
            var restrictedRateMessage = CheckoutData.TakeRestrictedRateMessage();
            if (!string.IsNullOrWhiteSpace(restrictedRateMessage) &&
                CheckoutData.GetDisplayInvoice()?.IsRateRestricted == true) {
                ShowRestrictedRateDialog(restrictedRateMessage);
                displayed = true;
            }
            return displayed;
        }

        protected virtual void OnBrandSelected() {
            ShowActionDialog(string.Empty, TeeTimeCheckoutFlowResource.EmailOptInPopUpText, TeeTimeCheckoutFlowResource.AcknowledgeDialogAction);
        }

        protected virtual void ShowRestrictedRateDialog(string message) {
            // A modal dialog with confirm and cancel buttons; OnRestrictedRateAction handles the
            // result through RestrictedRateDialogCode.
            ShowActionDialog("", message, TeeTimeCheckoutFlowResource.RestrictedRateConfirmAction,
                RestrictedRateDialogCode, TeeTimeCheckoutFlowResource.RestrictedRateCancelAction, "restrictedRateDialogTag", true);
        }

        public virtual void OnRestrictedRateAction(bool isPositiveButton) {
            // Cancel pops the back stack and leaves checkout; confirm keeps the user on this
            // screen.
            if (!isPositiveButton) {
                FragmentManager.PopBackStack();
            }
        }

        protected virtual void OnPurchaseVipChangeListener(object sender, BoolEventArgs args) {
            var isPurchasing = args.Value;
            // Signed-in users and guests take different paths. Switching VIP off also switches
            // loyalty points off when they were applied, because ToggleLoyaltyPoints flips the
            // current state.
            if (GetAccountManager().IsAuthenticated()) OnAuthenticatedPurchaseVip(isPurchasing);
            else OnGuestPurchaseVip(isPurchasing);
            if (!isPurchasing && CheckoutData.LoyaltyPointsApplied) {
                this.CheckoutData.ToggleLoyaltyPoints();
            }
        }

        protected virtual void OnGuestPurchaseVip(bool isPurchasing) {
            // The guest flag is set even when the switch is turning off. A dialog is shown only
            // when turning on, and only if one with the same tag isn't already showing. The
            // positive button creates an account and the negative one signs in.
            CheckoutData.IsGuestPurchasingVip = true;

            if (isPurchasing) {
                var tag = "guestAuthenticateSidecart";
                if (FragmentManager.FindFragmentByTag(tag) == null) {
                    var fragment = ActionDialogFragment.NewInstance(
                        SidecartCreateAccountResource.AuthenticateDialogTitle,
                        SidecartCreateAccountResource.AuthenticateDialogMessage,
                        SidecartCreateAccountDialogCode,
                        SidecartCreateAccountResource.CreateAccountAction,
                        SidecartCreateAccountResource.SignInAction);
                    fragment.SetTargetFragment(this, 0);
                    fragment.Show(FragmentManager, tag);
                }
            }
        }

        protected virtual void OnGuestAuthenticateVipPurchase(bool isGuestAuthenticated) {
            // Runs after a guest's VIP flow returns. If the guest is now authenticated, existing
            // VIP members are made ineligible and not purchasing, and everyone else keeps
            // purchasing. Otherwise the switch goes off and the side cart reloads.
            CheckoutData.IsGuestPurchasingVip = false;

            if (isGuestAuthenticated) {
                var isVip = GetAccountManager().IsVip();
                if (isVip) {
                    CheckoutData.VipProduct.IsEligibleUser = false;
                }
                var isPurchasing = !isVip;
                CheckoutData.IsPurchasingVip = isPurchasing;
                viewAdapter.IsVipSwitchOn = isPurchasing;
            }
            else {
                viewAdapter.IsVipSwitchOn = false;
                viewAdapter.IsReloadingSideCart = true;
            }
        }

        protected virtual void OnAuthenticatedPurchaseVip(bool isPurchasing) {
            // Switching off normally asks for confirmation first. Switching on, or switching off
            // right after an invalid-payment cancel, applies the change directly and clears that
            // cancel flag.
            if (!isPurchasing && !_isInvalidVipPaymentCancel) {
                ShowActionDialog(TeeTimeCheckoutFlowResource.JoinLanreDor, TeeTimeCheckoutFlowResource.ConfirmRemoveVipPurchase,
                    TeeTimeCheckoutFlowResource.RemoveVipPurchaseAction, RemoveVipPurchaseDialogCode, TeeTimeCheckoutFlowResource.KeepVipPurchaseAction, "confirmVipRemoveDialogTag", true);
            }
            else {
                _isInvalidVipPaymentCancel = false;
                ToggleVipPurchase(isPurchasing);
                UpdateLoadingUi();
            }
        }

        protected virtual void ToggleVipPurchase(bool isPurchasing) {
            // Keeps CheckoutData and the adapter switch in step before re-querying the invoice.
            CheckoutData.IsPurchasingVip = isPurchasing;
            viewAdapter.IsVipSwitchOn = isPurchasing;
            OnAddVipPurchaseChange();
        }

        protected virtual void OnConfirmRemoveVipPurchase(bool isPositiveButton) {
            // A positive button removes VIP: the side cart reloads, tee-time protection is cleared
            // and VIP is turned off. A negative button keeps VIP, adds protection, and sets the
            // counter so the next two success messages are skipped.
            if (!isPositiveButton) {
                _isRemoveVipCancel = 2;
            }
            viewAdapter.IsReloadingSideCart = isPositiveButton;
            CheckoutData.IsTeeTimeProtectionAdded = !isPositiveButton;
            ToggleVipPurchase(!isPositiveButton);
            UpdateLoadingUi();
        }

        protected virtual void ShowAddVipPurchaseSuccess() {
            // The counter is post-decremented. Starting from 2, the first call sees 2 and skips,
            // leaving 1; the second sees 1 and skips, leaving 0; the third sees 0 and shows the
            // message, leaving -1. From then on it stays below zero and messages show.
            if (_isRemoveVipCancel-- > 0) return;

            // A message is taken and shown only if it is not blank.
            var message = CheckoutData.TakeVipAddMessage();
            if (!string.IsNullOrWhiteSpace(message)) {
                ShowActionDialog("", message, TeeTimeCheckoutFlowResource.ContinueAction);
            }
        }

        protected virtual void ShowInvalidVipPaymentMethod() {
            // A modal dialog with continue and cancel buttons whose result comes back through
            // InvalidVipPaymentMethodDialogCode.
            ShowErrorSelectPaymentManager(TeeTimeCheckoutFlowResource.ErrorUnsupportedVipPaymentMethod,
                TeeTimeCheckoutFlowResource.ContinueAction, TeeTimeCheckoutFlowResource.ErrorActionCancel,
                InvalidVipPaymentMethodDialogCode, "invalidVipPaymentTag", true);
        }

        protected virtual void OnInvalidVipPaymentAction(bool isPositiveAction) {
            // Continue clears the rejected payment, turns off gift-card use and opens payment
            // management. Cancel turns VIP off and sets the flag that skips the remove
            // confirmation.
            if (isPositiveAction) {
                CheckoutData.Payment.ClearInvalidVipPayment();
                CheckoutData.Payment.IsApplyGiftCard = false;
                this.OpenManagePayments();
            }
            else {
                _isInvalidVipPaymentCancel = true;
                ToggleVipPurchase(isPurchasing: false);
            }
        }

        protected virtual void OpenSidecartCreateAccount() {
            // Uses the subclass's side-cart account-creation fragment.
            ShowCheckoutFlowFragment(NewSidecartCreateAccountFragment());
        }

        protected virtual void OpenAuthenticate() {
            // Shows an acknowledge dialog with a fixed text; this is the negative-button path of
            // the side-cart account dialog.
            ShowAcknowledgeDialog("Show authenticate");
        }

        /// <summary>
        /// These events are raised by this presenter; the checkout work happens in whoever
        /// subscribes to them.
        /// </summary>
        public event EventHandler InitializeFinalCheckout;
        public event EventHandler<CheckoutInvoiceEventArgs> QueryCheckoutInvoice;
        public event EventHandler<TeeTimeProductPurchaseEventArgs> OnPurchase;

        /// <summary>
        /// Both run on the UI thread, so managers may call them from any thread.
        /// </summary>
        public virtual void UpdateLoadingUi() => RunOnUiThread(OnUiThreadUpdateLoadingUi);

        public virtual void UpdateActionUi() => RunOnUiThread(OnUiThreadUpdateActionUi);

        public virtual void OnQueryCheckoutInvoiceResult(TeeTimeInvoice invoice, bool isVipSelected) {
            // The invoice argument is replaced with CheckoutData's display invoice. If that is
            // null, nothing on screen changes.
            RunOnUiThread(() => {
                invoice = CheckoutData.GetDisplayInvoice();
                if (invoice != null) {
                    OnUiThreadOnQueryCheckoutInvoiceResult(invoice, isVipSelected);
                }
            });
        }

        /// <summary>
        /// The split-payment, delayed-payment, prepaid and bay-reservation notices below are plain
        /// acknowledge dialogs posted to the UI thread.
        /// </summary>
        public virtual void PresentSplitPaymentNotEnabled() {
            RunOnUiThread(() => {
                ShowAcknowledgeDialog(TeeTimeCheckoutFlowResource.SplitPaymentNotEnabled,
                    TeeTimeCheckoutFlowResource.SplitPayment);
            });
        }

        public virtual void PresentSplitPaymentOverlay() {
            // Opens the overlay as a separate activity, not as a fragment.
            StartActivity(new Intent(Activity, typeof(SplitPaymentOverlayActivity)));
        }

        public virtual void PresentDelayedPaymentDetails() {
            RunOnUiThread(() => {
                ShowAcknowledgeDialog(TeeTimeCheckoutFlowResource.DelayedPaymentDetails,
                    TeeTimeCheckoutFlowResource.DelayedPayment);
            });
        }

        public virtual void PresentPrepaidRequiredDetails() {
            RunOnUiThread(() => {
                ShowAcknowledgeDialog(TeeTimeCheckoutFlowResource.CourseRequiresPrepaidTeeTimesMessage,
                    TeeTimeCheckoutFlowResource.CourseRequirement);
            });
        }

        public virtual void PresentBayReservationDetails(int groupSizeLimit) {
            RunOnUiThread(() => {
                // The text is built from the group size limit supplied by the adapter's event.
                ShowAcknowledgeDialog(TeeTimeCheckoutFlowResource.BayReservationDetails(groupSizeLimit));
            });
        }

        public virtual void OnInitializeFinalCheckoutException(Exception e) {
            // Initialization failures reuse the general exception handling, with no promo code
            // attached.
            RunOnUiThread(() => OnUiThreadOnException(e));
        }

        public virtual void OnException(Exception exception, string badPromoCode = "") {
            // badPromoCode names the code that was being added, which lets OnUiThreadOnException
            // tell promo failures apart from other errors.
            RunOnUiThread(() => OnUiThreadOnException(exception, badPromoCode));
        }

        public virtual void OnCheckoutPreconditionFail(CheckoutPrecondition failCondition) {
            // Precondition failures map to dialogs in OnUiThreadOnCheckoutPreconditionFail.
            RunOnUiThread(() => OnUiThreadOnCheckoutPreconditionFail(failCondition));
        }

        public virtual void OnPurchaseException(Exception e) {
            // The error dialog is posted to the UI thread. The UI refresh below runs only when a
            // product result exists.
            RunOnUiThread(() => ShowErrorDialog(e));
            if (CheckoutData.ProductResult != null) { //purchase failed
                OnUiThreadUpdateUi();
            }
        }

        public virtual void ContinueToConfirmation() {
            // Navigation and the opt-in send are both posted to the UI thread, in that order.
            RunOnUiThread(() => {
                ShowCheckoutFlowFragment(NewTeeTimeConfirmationFragment(), GetConfirmationArguments());
            });
            SendCustomerOptInElection();
        }

        public virtual void SendCustomerOptInElection() {
            RunOnUiThread(() => {
                // The guest email is copied before sending, so the opt-in reaches the guest's
                // address when there is no account.
                GetOptinCheckoutManager().GuestEmailAddress = CheckoutData.GuestEmailAddress;
                GetOptinCheckoutManager().SendCustomerOptIn(viewAdapter.IsOptInElected);
            });
        }

        protected virtual Bundle GetConfirmationArguments() {
            // Confirmation arguments are built from the current checkout data by the confirmation
            // fragment's helper.
            return BaseTeeTimeConfirmationFragment.GetConfirmationArguments(CheckoutData);
        }

        public virtual void PresentSCARedirect(string url) {
            // A blank URL is ignored. This fragment is passed as the ISCAStageIdFound listener, so
            // SCAStageIdFound and SCADoneTapped are called back here.
            if (!string.IsNullOrWhiteSpace(url)) {
                RunOnUiThread(() => {
                    Fragment frag = VipWebViewFragment.NewInstance(url, this);
                    ShowCheckoutFlowFragment(frag);
                });
            }
        }

        protected virtual void OnUiThreadOnQueryCheckoutInvoiceResult(TeeTimeInvoice invoice, bool isVipSelected) {
            // When VIP was selected, an invalid payment shows the invalid-payment dialog;
            // otherwise the add-success message may show. After that, the whole screen refreshes.
            if (isVipSelected) {
                if (CheckoutData.Payment.IsInvalidVipPayment()) {
                    this.ShowInvalidVipPaymentMethod();
                }
                else {
                    this.ShowAddVipPurchaseSuccess();
                }
            }

            OnUiThreadUpdateUi();
            // The open promo selector gets new due and discount totals from the adapter's bill.
            if (promoSelectorFragment != null) {
                PromoCodeViewModel.RefreshPromoSelectorView(viewAdapter.InvoiceBill.DueNow, viewAdapter.InvoiceBill.TotalDiscounts);
            }
        }

        /// <summary>
        /// Empty by default; subclasses draw their loading indicators here.
        /// </summary>
        protected virtual void OnUiThreadUpdateLoadingUi() {
        }

        protected virtual void OnUiThreadUpdateActionUi() {
            // The adapter mirrors the manager's purchasing state. The button text depends on split
            // payment and golf range, and the button is disabled while either manager is loading.
            var to = GetTeeTimeCheckoutManager();
            if (viewAdapter != null && to != null) {
                viewAdapter.IsPurchasing = to.IsPurchasing;
            }
            var button = GetCheckoutPurchaseAction();
            if (CheckoutData != null && button != null) {
                var purchaseActionText =
                    CheckoutUiUtil.GetPurchaseActionText(CheckoutData.IsSplitPaymentOn, CheckoutData.GolfRange);
                button.Text = purchaseActionText;

                button.Enabled = !IsLoading;
            }
        }

        protected virtual void SetInviteToPayView() {
            // Returns when there is no final invoice or no adapter yet; an invite-to-pay view is
            // built only from a final invoice.
            if (FinalCheckoutInvoice == null || viewAdapter == null) {
                return;
            }

            viewAdapter.InviteToPayView = NewInviteToPayView(FinalCheckoutInvoice);
        }

        protected virtual void SetViewAdapterProperties() {
            var pm = GetPaymentManager();
            var tm = GetTeeTimeCheckoutManager();
            // The adapter is filled only when the display invoice, the adapter and both managers
            // exist. The data is marked as an estimate while no final invoice exists.
            if (CheckoutData?.GetDisplayInvoice() != null && viewAdapter != null && pm != null && tm != null) {
                var isEstimate = FinalCheckoutInvoice == null;
                var wallet = pm.Wallet;
                var guestWallet = pm.GuestWallet;
                var promoCodes = tm.QueryInvoicePromoCodes;

                CheckoutScreenUtil.SetData(viewAdapter, CheckoutData, isEstimate, wallet, guestWallet, promoCodes);
            }
        }

        protected virtual void OnUiThreadUpdateUi() {
            this.RunOnUiThread(() => {
                // The order matters: the invite view and adapter properties are set before the
                // refresh, then the loading, action and promo-card states. Any exception inside
                // the block goes to OnError as an error dialog instead of crashing the UI thread.
                try {
                    SetInviteToPayView();
                    SetViewAdapterProperties();
                    this.UpdateAlternateTeeTimeUi();
                    RefreshViewAdapterSafely();
                    OnUiThreadUpdateLoadingUi();
                    OnUiThreadUpdateActionUi();

                    if (PromoCodeViewModel != null) {
                        //controls promo buttons toggle on/off
                        PromoCodeViewModel.LoadCheckoutEligiblePromoCodesCardView();
                    }

                    var button = GetCheckoutPurchaseAction();
                    if (button != null) {
                        //refresh drawable tint for button (XML drawable doesn't work w/ 19 in layout file within Android devices when using select/deselect traits)
                        if (CheckoutData?.GetDisplayInvoice()?.IsHotDeal == true) {
                            button.Background.Current.SetTint(AndroidX.Core.Content.ContextCompat.GetColor(Context, Resource.Color.hot_deals_orange));
                        }
                        else {
                            button.Background.Current.SetTint(AndroidX.Core.Content.ContextCompat.GetColor(Context, Resource.Color.accent));
                        }
                    }
                }
                catch (Exception e) {
                    OnError(e);
                }
            });
        }       

        protected virtual void OnUiThreadOnException(Exception exception, string badPromoCode = "") {
            Console.WriteLine($"Exception {exception}");
            // Promo add failures are checked first and reopen the promo dialog with the error. A
            // VIP query failure turns VIP off and reloads the side cart, and any other exception
            // gets the generic error dialog.
            if (PromoCodeUtil.IsAddFail(exception, badPromoCode)) {
                PromoCodeViewModel.FailedCode(badPromoCode);
                ShowPromoCodeAddError(PromoCodeUtil.GetAddFailMessage(exception), badPromoCode);
            } else if(exception is VipProductQueryException) {
                ShowErrorAcknowledgeDialog(TeeTimeCheckoutFlowResource.ErrorVip);
                CheckoutData.IsPurchasingVip = false;
                this.viewAdapter.IsReloadingSideCart = true;
            } else {
                ShowErrorDialog(exception);
            }

            OnUiThreadUpdateUi(); // Doing this will reset the button state to Purchase if the transaction was marked as failed
        }

        protected virtual void HighlightTerms() {
            // The background turns yellow and after one second is set to white, not back to its
            // earlier background.
            TextView textView = GetPoliciesAgreementTextView();
            textView.SetBackgroundColor(Color.LightGoldenrodYellow);
            textView.Handler.PostDelayed(() => {
                textView.SetBackgroundColor(Color.White);
            }, 1000);
        }

        protected virtual void HighlightView(View view, double durationSeconds = 1.0) {
            // The earlier background is restored after durationSeconds; for example 2.5 gives a
            // 2500 ms delay. A view not yet attached has no Handler, so View.PostDelayed is used;
            // a null view does nothing.
            var oldBG = view?.Background;
            view?.SetBackgroundColor(Color.Yellow);

            if (view != null && view?.Handler == null) {
                view?.PostDelayed(() => {
                    view.Background = oldBG;
                }, (long)(1000 * durationSeconds));
            }
            else {
                view?.Handler?.PostDelayed(() => {
                    view.Background = oldBG;
                }, (long)(1000 * durationSeconds));
            }
        }

        protected virtual void OnUiThreadOnCheckoutPreconditionFail(CheckoutPrecondition failCondition) {
            // Each failed precondition maps to one dialog, and some cases also draw attention to
            // the field. Values not listed here do nothing.
            switch (failCondition) {
                case CheckoutPrecondition.MissingTeeTimePolicyAgreement:
                    ShowErrorAcknowledgeDialog(TeeTimeCheckoutFlowResource.ErrorMissingTermsAcceptance, 0);
                    this.HighlightTerms();
                    break;
                case CheckoutPrecondition.MissingCvv:
                    ShowErrorAcknowledgeDialog(TeeTimeCheckoutFlowResource.ErrorMissingCvv, 0);
                    var inputView = GetCvvInputView();
                    // The CVV field may not exist until scrolling finishes. If it is missing, the
                    // highlight is retried after two seconds on a background task and applied on
                    // the UI thread.
                    ScrollToCvv();

                    if (inputView != null) {
                        HighlightView(inputView, 2.5);
                    } else {
                        Task.Run(async () => {
                            await Task.Delay(2000);
                            RunOnUiThread(() => HighlightView(GetCvvInputView(), 2.5));
                        });
                    }

                    break;
                case CheckoutPrecondition.MissingPaymentMethod:
                    ShowErrorSelectPaymentManager(TeeTimeCheckoutFlowResource.ErrorMissingPaymentMethod);
                    break;
                case CheckoutPrecondition.InvalidPaymentMethod:
                    ShowErrorSelectPaymentManager(TeeTimeCheckoutFlowResource.ErrorInvalidPaymentMethod);
                    break;
                case CheckoutPrecondition.InvalidPaymentMethodForVip:
                    ShowInvalidVipPaymentMethod();
                    break;
                case CheckoutPrecondition.ExpiredPaymentMethod:
                    ShowErrorSelectPaymentManager(TeeTimeCheckoutFlowResource.ErrorExpiredPaymentMethod);
                    break;
                case CheckoutPrecondition.MissingVipInformation:
                    ShowErrorAcknowledgeDialog(TeeTimeCheckoutFlowResource.ErrorVip);
                    break;
                case CheckoutPrecondition.AuthenticationInconsistency:
                    ShowErrorAuthentication(TeeTimeCheckoutFlowResource.ErrorAuthenticationInconsistency);
                    break;
                case CheckoutPrecondition.UnauthorizedPayment:
                    ShowErrorAuthentication(TeeTimeCheckoutFlowResource.ErrorUnauthorizedPayment);
                    break;
            }
        }

        protected virtual void ShowErrorSelectPaymentManager(string s, string tag = "", bool isModal = false) {
            // This overload supplies the default select-payment and cancel buttons with
            // SelectPaymentDialogCode, so a positive press opens payment management.
            ShowErrorSelectPaymentManager(s, TeeTimeCheckoutFlowResource.ErrorSelectPaymentAction,
                TeeTimeCheckoutFlowResource.ErrorActionCancel, SelectPaymentDialogCode, tag, isModal);
        }

        protected virtual void ShowErrorSelectPaymentManager(string s, string positiveAction, string negativeAction, int dialogCode, string tag, bool isModal) {
            ShowActionDialog("", s, positiveAction, dialogCode, negativeAction, tag, isModal);
        }

        protected virtual void ShowErrorAuthentication(string s) {
            // Closing this dialog leads to OnAcknowledgeAuthenticationInconsistency, which leaves
            // checkout.
            ShowActionDialog("", s, TeeTimeCheckoutFlowResource.ErrorActionClose, AuthenticationInconsistencyDialogCode);
        }

        protected virtual void OnAcknowledgeAuthenticationInconsistency() {
            FragmentManager.PopBackStack();
        }

        public int GetGolferCount() => CheckoutData.PlayerCount;

        /// <summary>
        /// Falls back to a group size of 1 when CheckoutData has none.
        /// </summary>
        public int GetGroupSize() => CheckoutData.GroupSize ?? 1;

        public GolfRange GetGolfRange() => CheckoutData.GolfRange;

        public int GetMainGolfersCount() => CheckoutData.MainPlayerCount;

        public int GetAlternateGolfersCount() => CheckoutData.TotalAlternatePlayerCount;

        public virtual void UpdatePaymentLoadingUi() => UpdateLoadingUi();

        public override void OnDialogAction(int errorCode, DialogButtonType buttonType) {
            // Routes on the request code. A negative press on the remove-VIP dialog matches no
            // branch here and goes to base.OnDialogAction; for example, code 204 with the negative
            // button reaches the base class.
            var positiveAction = (DialogButtonType.Positive == buttonType);

            if (errorCode == AuthenticationInconsistencyDialogCode) OnAcknowledgeAuthenticationInconsistency();
            else if (errorCode == SelectPaymentDialogCode) {
                if (positiveAction) {
                    OpenManagePayments();
                }
            }
            //restrictedRate validation
            else if (errorCode == RestrictedRateDialogCode) OnRestrictedRateAction(positiveAction);
            //vip purchase remove validation
            else if (errorCode == RemoveVipPurchaseDialogCode && positiveAction) OnConfirmRemoveVipPurchase(positiveAction);
            else if (errorCode == SidecartCreateAccountDialogCode) {
                if (positiveAction) OpenSidecartCreateAccount();
                else OpenAuthenticate();
            }
            else if (errorCode == InvalidVipPaymentMethodDialogCode) {
                OnInvalidVipPaymentAction(positiveAction);
            }
            else base.OnDialogAction(errorCode, buttonType);
        }

        public override void OnDialogCancel(int dialogCode) {
            // Cancelling the side-cart account dialog undoes the guest VIP attempt: both flags are
            // cleared, the switch is turned off and the side cart reloads. Cancels for other codes
            // are ignored.
            if (dialogCode == SidecartCreateAccountDialogCode) {
                CheckoutData.IsGuestPurchasingVip = false;
                CheckoutData.IsPurchasingVip = false;
                viewAdapter.IsVipSwitchOn = false;
                viewAdapter.IsReloadingSideCart = true;
                OnUiThreadUpdateUi();
            }
        }

        public bool OnBack() {
            // Returns true while a purchase is in progress.
            return GetTeeTimeCheckoutManager().IsPurchasing;
        }

        public virtual void OnUserOptInStatusReceived(object sender, bool status) {
            // The adapter's opt-in state is updated on the UI thread and the adapter refreshed.
            RunOnUiThread(() => {
                viewAdapter.IsUserOptedIn = status;
                RefreshViewAdapterSafely();
            });
        }

        /// <summary>
        /// Empty by default; an opt-in status error leaves the screen unchanged.
        /// </summary>
        public virtual void OnUserOptInStatusError(object sender, Exception e) {
        }

        protected virtual void OnPolicyUrlClicked(string policyUrl, string title) {
            // The cancellation link opens the in-app policy agreement built from the invoice;
            // every other link opens in the inner web view with its title.
            if (string.Equals(policyUrl, TeeTimeCheckoutFlowResource.CancellationPolicyUrl)) {
                ShowTeeTimePolicyAgreement();
            } else {
               OpenPolicyUrl(policyUrl, title);
            }
        }

        protected virtual void OpenPolicyUrl(string policyUrl, string title) {
            OpenUrlUtil.OpenInnerWebView(Context, policyUrl, title);
        }

        public virtual void ReloadCheckoutEligiablePromoCodesCardView(CheckoutEligiblePromoCodesCardView checkoutEligiablePromoCodesCardView) {
            // Swaps in the new card view and redraws the adapter.
            viewAdapter.checkoutEligiblePromoCodesCardView = checkoutEligiablePromoCodesCardView;
            RefreshViewAdapterSafely();
        }

        public virtual void PresentPromoSelectorBottomSheet(PromoSelectorView promoSelectorModal) {
            // The selector fragment is stored before the sheet is shown. The view model then loads
            // the current due and discount totals from the adapter's bill.
            promoSelectorFragment = new PromoSelectorFragment(promoSelectorModal);
            PresentBottomSheetDialogFragment(promoSelectorModal.Title, promoSelectorFragment);
            PromoCodeViewModel.RefreshPromoSelectorView(viewAdapter.InvoiceBill.DueNow, viewAdapter.InvoiceBill.TotalDiscounts);
        }

        protected virtual void PresentBottomSheetDialogFragment(String title, Fragment fragment) {
            // Each call creates a new sheet and replaces BottomDialog; ShowNow attaches it to the
            // child fragment manager at once.
            BottomDialog = CheckoutBottomSheetDialogFragment.GetInstance(false, 3);
            BottomDialog.Title = title;
            BottomDialog.Fragment = fragment;
            BottomDialog.ShowNow(ChildFragmentManager, "BottomSheetDialog"); //will crash with Show()
        }

        public virtual void ClosePromoSelectorBottomSheet() {
            // Acts on the most recently presented sheet.
            BottomDialog.CloseFragmentAction();
        }

        public virtual void RefreshPromoSelectorView(List<EligiblePromoCode> eligiblePromoCodes, string discountAmount, string amountDue) {
            // Requires that a promo selector was presented, since it uses the fragment stored
            // then.
            promoSelectorFragment.ReloadData(eligiblePromoCodes, discountAmount, amountDue);
        }

        public virtual void ApplyPromoCode(string selectedPromoCode) {
            // A missing invoice counts as an empty current code. Codes are joined with "|": if the
            // appended result is "A|B", the list ["A","B"] is queried and shown. An unchanged
            // result does nothing.
            string currentPromoCode = FinalCheckoutInvoice?.PromoCodeApplied ?? String.Empty;
            string appendedPromoCode = PromoCodeUtil.GetAppendedPromoCode(currentPromoCode, selectedPromoCode);

            if (appendedPromoCode != currentPromoCode) {
                List<string> promoCodeList = appendedPromoCode.Split("|", StringSplitOptions.None).ToList();
                TriggerQueryCustomerInvoice(promoCodeList);
                UpdatePromoCodeUi(promoCodeList);
            }
        }

        public virtual void RemovePromoCode(List<string> selectedPromoCodeList) {
            // Does nothing while user actions are disallowed. Otherwise the selected codes are
            // removed from the adapter's current list, and the result is both re-queried and
            // shown.
            if (!IsUserActionAllowed()) {
                return;
            }

            List<string> promoCodeList = PromoCodeUtil.RemovePromoCode(viewAdapter.PromoCodes, selectedPromoCodeList);
            TriggerQueryCustomerInvoice(promoCodeList);
            UpdatePromoCodeUi(promoCodeList);
        }

        public virtual void InvokeActionOnUiThread(Action action) {
            // Lets the view model post work to the UI thread without its own Android reference.
            RunOnUiThread(action);
        }

        public virtual void OnError(Exception ex) => ShowErrorDialog(ex);

        public virtual void ShowTotalDueIsZeroDialog(string promoCode, string totalDueIsZero) => ShowActionDialog(promoCode, totalDueIsZero, TeeTimeCheckoutFlowResource.AcknowledgeDialogAction);

        public virtual void IsBusy(bool isBusy) {
            // Forwards the busy state to the current bottom sheet, if there is one.
            BottomDialog?.IsBusy(isBusy);
        }

        public virtual async Task PresentPayPalApprovalOverlay(string amount) {
            // Any exception from tokenization is caught and the method returns; a successful
            // tokenization continues through Service_OnTokenizationSuccessful.
            try {
                await GetPayPalManager().TokenizePayPalAsync(amount);
            }
            catch (Exception) {
            }
        }

        public virtual void SCAStageIdFound(string stageId) {
            //remove web view
            if (this.FragmentManager != null && !this.FragmentManager.IsStateSaved) {
                this.FragmentManager.PopBackStack();
            }

            // Resumes the staged order with the same VIP, VOX, split and CVV values as
            // OnPurchaseTeeTime. The policy agreement is fixed to true and the stage id from the
            // redirect is included.
            var isVoxSelected = viewAdapter.IsVoxElected;
            int? splitPaymentCount = CheckoutData.IsSplitPaymentOn ? 1 : (int?)null;
            GetTeeTimeCheckoutManager().ProcessStagedOrder(new TeeTimeProductPurchaseEventArgs(
                CheckoutData.IsPurchasingVip, isVoxSelected, splitPaymentCount, viewAdapter.CvvNumber, true, stageId
            ));
        }

        public virtual void SCADoneTapped() {
            // Dismissing the SCA page without a stage id is reported as a purchase failure with
            // the SCA error message and code.
            MessageCodeException exception = new MessageCodeException(new ErrorMessageCode() { Message = PaymentManagerResource.ErrorSCAPayment, Code = TeeTimeCheckoutFlowResource.ErrorSCACode });
            OnPurchaseException(exception);
        }

        /// <summary>
        /// The side-cart web request is handed to the interstitial. The activity must be a
        /// BaseCheckoutModuleActivity, whose toolbar is hidden before the fragment is shown.
        /// </summary>
        public virtual void PresentVipPopUp(string html) {
            System.Diagnostics.Debug.WriteLine("[VIP] BaseCheckoutActivity - PresentVipPopUp: " + html);
            VipInterstitialWebViewFragment frag = VipInterstitialWebViewFragment.NewInstance(html);
            frag.SideCartWebRequest = CheckoutData.VipProduct.SideCartWebRequest;
            RunOnUiThread(() => {
                var b = (BaseCheckoutModuleActivity)Activity;
                b.Toolbar.Visibility = ViewStates.Gone;
                ShowCheckoutFlowFragment(frag);
            });
        }

        public virtual void PresentVipPopUpUrl(string url) {
            System.Diagnostics.Debug.WriteLine("[VIP] BaseCheckoutActivity - PresentVipPopUpUrl: " + url);
            // A blank URL is ignored. LoadingMainInterstitial is set to false for URL pop-ups.
            if (!string.IsNullOrWhiteSpace(url)) {
                VipInterstitialWebViewFragment frag = VipInterstitialWebViewFragment.NewInstance(url);
                frag.LoadingMainInterstitial = false;
                RunOnUiThread(() => {
                    BaseCheckoutModuleActivity b = (BaseCheckoutModuleActivity)Activity;
                    b.Toolbar.Visibility = ViewStates.Gone;
                    ShowCheckoutFlowFragment(frag);
                });
            }
        }

        public virtual void OnVipPopUpError(Exception error) {
            // Pop-up errors are only written to debug output, and the screen stays as it is.
            System.Diagnostics.Debug.WriteLine("[VIP] MainActivity - OnVipPopUpError: " + error.Message);
        }
    }
}
