/*
 * Hosts tee time checkout inside a bottom-sheet dialog. OnCreate starts a new checkout from
 * parceled data when none is stored, then subscribes to the VIP pop-up. Managers come from the
 * service locator, and each sub-step gets its own platform fragment. The view adapter is filled
 * from checkout data, wallets and promo codes, and opt statuses are fetched once in the
 * background. Purchase checks permission, shows the VIP pop-up once, keeps cart products with a
 * quantity, starts saving opt statuses and hands off to the base purchase. Reaching confirmation
 * marks success, so OnDestroy does not log a cart removal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using CyleRa.Business;
using CyleRa.Business.CheckoutFlow;
using CyleRa.Business.CheckoutFlow.Models;
using CyleRa.Business.FeaturedProducts;
using CyleRa.Business.FeaturedProducts.ViewManagers;
using CyleRa.Business.Services.Membership;
using CyleRa.Business.Util;
using CyleRa.Checkout.Droid;
using CyleRa.Checkout.Droid.PaymentView;
using CyleRa.Checkout.Droid.TeeTimeCheckoutView;
using CyleRa.Checkout.Model;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Checkout.Service.Manager.TeeTimeCheckout;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.RedeemPromoCodes;
using CyleRa.Checkout.Service.Util;
using CyleRa.Checkout.Service.Views;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.CheckoutPackage;
using CyleRa.Droid.CheckoutFlow.Views;
using CyleRa.Droid.Social.Checkout;
using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.Mobile.AppTheme.Droid;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Model;
using Cylera.Mobile.Services.Common.EventArguments;
using CheckoutScreenUtil = CyleRa.Business.CheckoutFlow.CheckoutScreenUtil;

namespace CyleRa.Droid.CheckoutFlow
{
    public class TeeTimeCheckoutFragment : TeeTimeCheckoutUiFragment, IFeaturedProductsViewManager
    {
        /// <summary>
        /// Set to true only in ContinueToConfirmation. OnDestroy reads it to decide whether to log
        /// the cart-removal event.
        /// </summary>
        protected bool isPurchaseSuccess;
        /// <summary>
        /// Guards InitializeOptStatusesAsync so that opt statuses are fetched once per adapter.
        /// MakeViewAdapter resets it so that a new adapter gets its own fetch.
        /// </summary>
        protected bool optGetExecuted;
        private Button primaryAction;
        private Switch policyAgreementSwitch;
        /// <summary>
        /// Becomes true once ShowVipPopup has fired and stays true for the life of the fragment, so
        /// the pop-up can block purchase at most once.
        /// </summary>
        private bool _checkedVipPopUp;
        /// <summary>
        /// Set by the pop-up handler when the user picks PurchaseVip. OnStart consumes it and
        /// clears it.
        /// </summary>
        private bool _isPurchaseVipFromInterstitial;
        /// <summary>
        /// Assigned in CreateViewModel. ContinueToConfirmation and PresentBottomSheetDialogFragment
        /// use it, so CreateViewModel must have run before they do.
        /// </summary>
        protected AnalyticsPromoCodeViewModel analyticsPromoCodeViewModel;

        /// <summary>
        /// Holds the most recently shown bottom sheet. ClosePromoSelectorBottomSheet closes through
        /// it, so a sheet must have been presented first.
        /// </summary>
        protected CheckoutBaseBottomSheetDialogFragment BaseBottomDialog;

        /// <summary>
        /// Gets the parent bottom sheet dialog fragment.
        /// </summary>
        /// <value>The parent dialog fragment.</value>
        protected TeeTimeBottomSheetDialogFragment ParentDialogFragment => ParentFragment as TeeTimeBottomSheetDialogFragment;

        /// <summary>
        /// Gets the toolbar associated with the parent Bottom Sheet Dialog Fragment.
        /// </summary>
        /// <value>The checkout toolbar.</value>
        protected CheckoutToolbar CheckoutToolbar => ParentDialogFragment?.Toolbar;

        /// <summary>
        /// Created in OnCreate only when featured products are active; otherwise it stays null and
        /// readers fall back to an empty list.
        /// </summary>
        public FeaturedProductsViewModel FeaturedProductsViewModel { get; private set; }

        public static TeeTimeCheckoutFragment NewInstance()
        {
            return new TeeTimeCheckoutFragment();
        }

        /// <summary>
        /// The purchase action is the toolbar's right text button. It is null when there is no
        /// parent bottom sheet.
        /// </summary>
        protected override TextView GetCheckoutPurchaseAction() => CheckoutToolbar?.RightTextButton;

        /// <summary>
        /// Returns without doing anything if user actions are not allowed. Otherwise it builds the
        /// policy HTML from the display invoice and the golf range and shows it in a web view
        /// dialog aimed back at this fragment. Any exception along the way goes to
        /// OnTeeTimePolicyAgreementError.
        /// </summary>
        protected override void ShowTeeTimePolicyAgreement()
        {
            if (!this.IsUserActionAllowed())
            {
                return;
            }

            try
            {
                var checkoutInvoice = CheckoutData.GetDisplayInvoice();
                // Replaces the details of the invoice's TEE_TIME_POLICY entry with the fixed tee
                // time policy text before the HTML is built.
                checkoutInvoice.PolicyItems.FirstOrDefault(x => x.Key == "TEE_TIME_POLICY").Details = CyleRaApiConstant.TeeTimePolicy;
                var htmlPolicy = HtmlPolicyUtil.BuildHtmlPolicy(checkoutInvoice, CheckoutData.GolfRange);
                var fragment = WebViewDialogFragment.NewInstance("",
                    htmlPolicy,
                    AcceptAgreementsDialogCode,
                    TeeTimeCheckoutFlowResource.Close);
                // Targets this fragment so the dialog can report back here. ShowPolicyText reuses
                // the same request code and tag.
                fragment.SetTargetFragment(this, 0);
                fragment.Show(FragmentManager, "acceptPolicyTag");
            }
            catch (Exception e)
            {
                OnTeeTimePolicyAgreementError(e);
            }
        }

        /// <summary>
        /// Resolved from the locator on each access rather than cached.
        /// </summary>
        protected IMembershipPopUpService MembershipPopUpPresenter => Locator.Get<IMembershipPopUpService>();

        /// <summary>
        /// The getters below resolve each manager from the service locator on every call, and the
        /// New…Fragment methods build the fragment for each checkout sub-step.
        /// </summary>
        protected override TeeTimeCheckoutManager GetTeeTimeCheckoutManager() => Locator.Get<TeeTimeCheckoutManager>();

        protected IAccountManager AccountManager => GetAccountManager();

        protected override IAccountManager GetAccountManager() => Locator.Get<IAccountManager>();

        protected override IPaymentManager GetPaymentManager() => Locator.Get<IPaymentManager>();

        protected override CheckoutOptinManager GetOptinCheckoutManager() => Locator.Get<CheckoutOptinManager>();

        protected override Checkout.Service.Presenter.IPayServicePresenter GetPayPalManager() => Locator.Get<Checkout.Service.Presenter.IPayServicePresenter>();

        protected override IVipAccountManager GetVIPAccountManager() => Locator.Get<IVipAccountManager>();

        protected override Fragment NewAccountCreditApplyFragment() => new AccountCreditApplyFragment();

        protected override Fragment NewGiftCardManagerFragment() => new CheckoutGiftCardManagerFragment();

        protected override Fragment NewPaymentManagerFragment() => new CheckoutPaymentManagerFragment();

        protected override Fragment NewSidecartCreateAccountFragment() => new SidecartCreateAccountFragment();

        protected override Fragment NewTeeTimeConfirmationFragment() => new TeeTimeConfirmationFragment();

        /// <summary>
        /// Returns null when the reservation group has no organizer profile. Otherwise it inflates
        /// the invite-to-pay view at full width and wrapped height with weight 0, then fills it
        /// from the organizer.
        /// </summary>
        protected override View NewInviteToPayView(TeeTimeInvoice checkoutInvoice)
        {
            if (checkoutInvoice.ReservationGroup?.OrganizerProfile == null)
            {
                return null;
            }

            var organizer = checkoutInvoice?.ReservationGroup?.OrganizerProfile;
            var inflater = LayoutInflater.FromContext(Context);
            var layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent, 0);
            // Inflated with no root and not attached, so the layout parameters have to be set
            // explicitly on the next line.
            var inviteView = (InviteToPayView)inflater.Inflate(Resource.Layout.layout_feok_invite_to_pay_view, null, false);
            inviteView.LayoutParameters = layoutParams;
            inviteView.SetUi(organizer);

            return inviteView;
        }

        protected override void OpenAuthenticate()
        {
            // The login screen receives the guest email entered during checkout.
            LoginActivity.Show(Activity, CheckoutData.GuestEmailAddress);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            // When no data is stored under "teeTimeCheckout", starts a new checkout from the
            // parceled facility, rate and player count, then copies the guest email and phone into
            // CheckoutData. All of this happens before base.OnCreate.
            if (TeeTimeCheckoutFlowUtil.GetTeeTimeCheckoutDataOrNull("teeTimeCheckout") == null)
            {
                var checkoutData = ParceledCheckoutData;
                TeeTimeCheckoutFlowUtil.StartNewCheckout(checkoutData.FacilityId, checkoutData.TeeTimeRateId, checkoutData.PlayerCount);
                CheckoutData.GuestEmailAddress = checkoutData.GuestEmailAddress;
                CheckoutData.GuestPhoneNumber = checkoutData.GuestPhoneNumber;
            }

            base.OnCreate(savedInstanceState);

            // The handler only records the user's choice. OnDestroy removes the subscription.
            MembershipPopUpPresenter.VipPopUpActionSelected += OnVipPopUpActionSelected;

            // This fragment passes itself as the view manager. Its OnFeaturedProductsReceived then
            // refreshes the adapter's product list.
            if (CheckoutData.IsFeaturedProductsActive)
            {
                FeaturedProductsViewModel = new FeaturedProductsViewModel(this, Locator.Get<IFeaturedProductsService>());
                FeaturedProductsViewModel.Initialize(CheckoutData.FacilityId);
            }
        }

        /// <summary>
        /// Each time the hint is set to visible, the checkout screen is reported. Setting it to
        /// false does nothing extra. OnStart also reports, so one display can be reported twice.
        /// </summary>
        public override bool UserVisibleHint
        {
            get { return base.UserVisibleHint; }
            set
            {
                base.UserVisibleHint = value;
                if (UserVisibleHint)
                {
                    OnViewVisible();
                }
            }
        }

        protected virtual void OnViewVisible()
        {
            AppAnalytics.ReportCheckoutScreen();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The toolbar is set up before the base class creates the view.
            SetupCustomToolbarIfInPopupMode();
            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            // The switch is looked up before SetStyles styles it, and both happen before
            // base.OnViewCreated.
            policyAgreementSwitch = view.FindViewById<Switch>(Resource.Id.switch_policy_agreement);

            SetStyles();
            base.OnViewCreated(view, savedInstanceState);
        }

        protected override void OnSetScreenTitle()
        {
            // Does nothing when there is no parent bottom sheet.
            if (CheckoutToolbar == null) return;
            CheckoutToolbar.Title = TeeTimeCheckoutFlowResource.TeeTimeCheckoutScreenTitle;
        }

        public override void OnStart()
        {
            base.OnStart();

            // After the pop-up led to a VIP purchase choice, clears the flag first so the replay
            // runs once, then raises the VIP toggle handler as if the toggle had been switched on.
            if (_isPurchaseVipFromInterstitial)
            {
                _isPurchaseVipFromInterstitial = false;
                OnPurchaseVipChangeListener(this, new BoolEventArgs(true));
            }
  
            OnViewVisible();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            MembershipPopUpPresenter.VipPopUpActionSelected -= OnVipPopUpActionSelected;

            // If checkout closes without reaching confirmation, logs the tee time as removed from
            // the cart.
            if (!isPurchaseSuccess)
            {
                AppAnalytics.LogCheckoutAddOrRemoveCartTeetimeEvent(false);
            }
        }

        public override void ContinueToConfirmation()
        {
            // Set before the base call so OnDestroy does not log a removal. The applied promo
            // codes are reported first.
            isPurchaseSuccess = true;

            analyticsPromoCodeViewModel.ReportEligiblePromoBoxAppliedCodes();

            base.ContinueToConfirmation();
        }

        protected override Bundle GetConfirmationArguments()
        {
            // Adds a "Type****last4" payment summary to the base confirmation arguments. For
            // example, a card of type Visa with number 4111111111111111 and no LastFour gives
            // Visa****1111. A payment option that is not a credit card gives "****".
            var bundle = BaseTeeTimeConfirmationFragment.GetConfirmationArguments(CheckoutData);

            var adapter = viewAdapter;
            CreditCardPaymentOption card = adapter?.SelectedPaymentOption as CreditCardPaymentOption;
            string lastFour = card?.LastFour;
            // Falls back to the full number only when LastFour is blank and the number is longer
            // than four characters, so the Substring start is at least 1.
            if (string.IsNullOrWhiteSpace(lastFour) && card?.Number?.Length > 4)
            {
                lastFour = card.Number.Substring(card.Number.Length - 4); //make sure to strip out last 4
            }
            bundle.PutString(TeeTimeCheckoutFlowResource.PaymentInfoBundleKey, $"{card?.Type}****{lastFour}");

            return bundle;
        }

        protected override PromoCodeViewModel CreateViewModel()
        {
            // The reference is kept for the bottom sheet and for reporting codes at confirmation.
            analyticsPromoCodeViewModel = new AnalyticsPromoCodeViewModel(
                this,
                GetTeeTimeCheckoutManager());

            return analyticsPromoCodeViewModel;
        }

        protected override void PresentBottomSheetDialogFragment(string title, Fragment fragment)
        {
            // Each call replaces the stored sheet. ShowNow runs the transaction immediately in the
            // child fragment manager.
            BaseBottomDialog =
                new CheckoutBaseBottomSheetDialogFragment(analyticsPromoCodeViewModel)
                {
                    Title = title,
                    Fragment = fragment
                };

            BaseBottomDialog.ShowNow(ChildFragmentManager, "BottomSheetDialog");
        }

        public override void ClosePromoSelectorBottomSheet()
        {
            BaseBottomDialog.CloseFragmentAction.Invoke();
        }

        protected override void ShowCheckoutFlowFragment(Fragment fragment, Bundle arguments)
        {
            // Existing arguments are kept when none are passed.
            if (arguments != null)
                fragment.Arguments = arguments;

            ShowFragment(TeeTimeBottomSheetDialogFragment.MainFragmentContainerId, fragment);
        }

        protected override TeeTimeCheckoutViewAdapter MakeViewAdapter()
        {
            // Lets the new adapter trigger its own opt-status fetch.
            optGetExecuted = false;
            
            return new CourseAppTeeTimeCheckoutViewAdapter(Activity);
        }

        protected override void SetViewAdapterProperties()
        {
            CourseAppTeeTimeCheckoutViewAdapter adapter = viewAdapter as CourseAppTeeTimeCheckoutViewAdapter;

            var memberInvoice = CheckoutData?.MemberInvoice;
            if (memberInvoice != null)
            {
                var paymentManager = GetPaymentManager();
                // Profile credit cards are shown only until a final checkout invoice exists.
                var showprofileCreditCards = FinalCheckoutInvoice == null;
                var wallet = paymentManager.Wallet;
                var guestWallet = paymentManager.GuestWallet;
                var invoicePromoCodes = GetTeeTimeCheckoutManager().QueryInvoicePromoCodes;
                CheckoutScreenUtil.SetData(viewAdapter, CheckoutData, showprofileCreditCards, wallet, guestWallet, invoicePromoCodes, true);
            }

            // Each flag falls back to false when there is no checkout data.
            adapter.IsGuestRateActive = CheckoutData?.IsGuestRateActive ?? false;
            adapter.IsAuthenticated = CheckoutData?.IsAuthenticated() ?? false;
            adapter.IsFeaturedProductsActive = CheckoutData?.IsFeaturedProductsActive ?? false;
            adapter.FeaturedProducts = FeaturedProductsViewModel?.CartProducts ?? new List<CartProduct>();
            
            // Runs asynchronously and refreshes the adapter itself when done. The guard makes
            // repeated calls for the same adapter do nothing.
            InitializeOptStatusesAsync(adapter);
        }

        public override void OnRestrictedRateAction(bool isPositiveButton)
        {
            // A positive response leaves checkout open and takes no action here.
            if (!isPositiveButton)
            {
                // Close the checkout dialog since it is not possible to purchase this rate
                CloseDialog();
            }
        }

        public void OnFeaturedProductsReceived(IEnumerable<CartProduct> featuredProducts)
        {
            var adapter = viewAdapter as CourseAppTeeTimeCheckoutViewAdapter;

            // The parameter is ignored; the list is always read from the view model.
            adapter.FeaturedProducts = FeaturedProductsViewModel?.CartProducts ?? new List<CartProduct>();

            this.OnUiThreadUpdateUi();
        }

        protected override void OnPurchaseTeeTime(bool policyAgreement)
        {
            // Stops when actions are not allowed or when the VIP pop-up is shown. On the first
            // qualifying press this returns, and a second press goes through.
            if (!this.IsUserActionAllowed() || ShowVipPopup())
            {
                return;
            }

            // Keeps only products with quantity above zero; for example, quantities 2, 0 and 1
            // leave two products. The result is null when there is no featured products view
            // model.
            CheckoutData.CartProducts = FeaturedProductsViewModel?.CartProducts?.Where(x => x.Quantity > 0)?.ToList();

            // Saving starts without waiting, and the base purchase continues at once.
            SaveOptStatuses(viewAdapter as CourseAppTeeTimeCheckoutViewAdapter);

            base.OnPurchaseTeeTime(policyAgreement);
        }

        private async Task SaveOptStatuses(CourseAppTeeTimeCheckoutViewAdapter adapter)
        {
            // Saves only for an authenticated user with at least one opt status.
            if (AccountManager.IsAuthenticated() &&
                adapter.OptStatuses?.Any() == true)
            {
                await AccountManager.SaveOptStatuses(adapter.OptStatuses.ToArray());
            }
        }

        /// <summary>
        /// Marshals view-model callbacks onto the UI thread.
        /// </summary>
        public void ExecuteActionOnUiThread(Action action)
        {
            this.InvokeActionOnUiThread(action);
        }

        public void ShowMessage(string message)
        {
        }

        public void OnException(Exception exception)
        {
            // Reports the exception on the UI thread with an empty message.
            ExecuteActionOnUiThread(() => this.OnUiThreadOnException(exception, ""));
        }
        
        /// <summary>
        /// Applies only inside the bottom sheet. Close dismisses the dialog, and the right button
        /// starts with empty text and a no-op action.
        /// </summary>
        private void SetupCustomToolbarIfInPopupMode()
        {
            if (CheckoutToolbar == null) return;
            CheckoutToolbar.ResetToolbar();
            CheckoutToolbar.Title = TeeTimeCheckoutFlowResource.TeeTimeCheckoutScreenTitle;
            CheckoutToolbar.SetLeftTextButton(TeeTimeCheckoutFlowResource.Close, () => CloseDialog());
            CheckoutToolbar.SetRightTextButton(string.Empty, () => { });
        }
        
        private void OnVipPopUpActionSelected(object sender, MembershipPopUpAction action)
        {
            // Any action other than PurchaseVip clears the flag.
            _isPurchaseVipFromInterstitial = action == MembershipPopUpAction.PurchaseVip;
        }

        private void CloseDialog()
        {
            // Dismisses only when the parent is a DialogFragment; otherwise nothing happens.
            if (ParentFragment is DialogFragment dialog)
            {
                dialog.Dismiss();
            }
        }

        private void SetStyles()
        {
            ButtonStyles.SetPrimaryStyle(primaryAction);
            // Policy links take the app's accent color.
            PolicyTextView.SetLinkTextColor(DroidColors.Accent);
            SwitchCompatStyles.SetPrimaryStyle(policyAgreementSwitch);
        }

        private async Task InitializeOptStatusesAsync(CourseAppTeeTimeCheckoutViewAdapter adapter)
        {
            // The flag is set before the await, so a call made while a fetch is in flight does not
            // start another.
            if (!optGetExecuted)
            {
                optGetExecuted = true;

                // ShowPolicyText is passed as the handler for opt-status policy links.
                var optStatus = await AccountManager.GetOptStatuses(CheckoutData.Facility.FacilityName, ShowPolicyText, CheckoutData.GuestEmailAddress) as List<CourseAppOptStatus>;

                adapter.OptStatuses = optStatus;
                
                // The opt-in section is enabled when at least one status came back.
                // NotifyDataSetChanged then redraws the list.
                adapter.IsOptCourseAppEnabled = optStatus.Any();
                
                adapter.NotifyDataSetChanged();
            }
        }

        private void ShowPolicyText(object obj, EventArgs args)
        {
            // The sender is expected to be the CourseAppOptStatus whose policy link was tapped.
            var policy = (obj as CourseAppOptStatus).Policy;
            var fragment = WebViewDialogFragment.NewInstance("", HtmlPopUpUtil.BuildHtml(policy),
                AcceptAgreementsDialogCode,
                TeeTimeCheckoutFlowResource.Close);
            fragment.SetTargetFragment(this, 0);
            fragment.Show(FragmentManager, "acceptPolicyTag");
        }

        private bool ShowVipPopup()
        {
            var handled = false;
            
            //We only want to show this once per session, and only if VIP purchase is allowed
            if (!_checkedVipPopUp && !CheckoutData.IsAlternateTeeTime && CheckoutData.IsPurchaseVipVisible)
            {
                // The flag and the true result do not depend on PresentVipPopUpIfNeeded actually
                // showing anything, so the first qualifying purchase attempt always stops here.
                _checkedVipPopUp = true;
                MembershipPopUpPresenter.PresentVipPopUpIfNeeded();
                handled = true;
            }

            return handled;
        }
    }
}
