/*
 * Runs the checkout screen for buying a membership: a list of checkout rows, a policy-agreement
 * text with links and a switch, and a purchase button. OnCreate builds the view model with
 * services from Locator and passes the fragment itself as its view manager. The view model then
 * calls back through the public methods here, which move to the UI thread and rebind the list,
 * button and busy indicator. Failed checkout preconditions and errors become tagged action
 * dialogs. A positive press on a select-payment dialog opens the payment manager, and a login
 * screen started with request code 100 decides whether checkout restarts or the fragment is
 * popped.
 */
using CyleRa.Droid.Base;
using CyleRa.Droid.CheckoutFlow;
using CyleRa.Droid.OnlineStore.Adapters;
using CyleRa.Business;
using CyleRa.Business.Common;
using CyleRa.Business.CyleraAPI.Models.Products;
using CyleRa.Business.OnlineStore.Services.Membership;
using CyleRa.Business.OnlineStore.ViewManagers.Membership;
using CyleRa.Business.OnlineStore.ViewModels.Membership.Checkout;
using CyleRa.Business.Resources;
using CyleRa.Business.Store;
using CyleRa.Checkout.Droid;
using CyleRa.Checkout.Droid.Util;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Manager.TeeTimeCheckout;
using CyleRa.Checkout.Service.Presenter;
using CyleRa.Droid.Util;
using CyleRa.Mobile.AppStyle.Droid;
using Cylera.Mobile.Services.Common.EventArguments;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using System;
using System.Threading.Tasks;
using Android.Text;
using Android.Text.Method;
using CyleRa.Mobile.AppTheme.Droid;
using CyleRa.CoursePlay.Droid.Util;
using Cylera.Mobile.Services.Authentication;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Common.MessageHandler;
using CyleRa.CoursePlay.Service;
using CyleRa.Mobile.GeoData.Service;
using Xamarin.Essentials;
using static Android.Util.TypedValue;
using IPaymentManager = CyleRa.Checkout.Service.IPaymentManager;
using IMembershipsStoreService = CyleRa.Business.Store.IMembershipsStoreService;

namespace CyleRa.Droid.OnlineStore.Fragments.Membership
{
    /// <summary>
    /// ShowActionDialog makes this fragment the target of every dialog it opens, and OnDialogAction
    /// and OnDialogCancel are the listener methods this class implements.
    /// </summary>
    public class MembershipCheckoutFragment : BaseFragment, IMembershipCheckoutViewManager, 
        IDialogActionListener
    {
        /// <summary>
        /// ShowActionDialog uses this tag when it is given an empty tag. All untagged dialogs
        /// therefore share one slot, and a second one is not shown while the first is still open.
        /// </summary>
        protected string ActionDialogTag { get; set; } = "ActionDialogTag";
    
        /// <summary>
        /// Dialog codes are handed to ActionDialogFragment and compared in OnDialogAction. Only
        /// SelectPaymentDialogCode leads to any action there.
        /// </summary>
        protected static int AuthenticationInconsistencyDialogCode = 201;
        protected static int SelectPaymentDialogCode = 202;
        protected static int RestrictedRateDialogCode = 203;
        protected static int RemoveVipPurchaseDialogCode = 204;
        protected static int AcceptAgreementsDialogCode = 205;
        protected static int SidecartCreateAccountDialogCode = 206;
        protected static int InvalidVipPaymentMethodDialogCode = 207;
        
        /// <summary>
        /// Passed to StartActivityForResult in OnNotAuthenticated and matched in OnActivityResult
        /// to recognise the login result.
        /// </summary>
        private const int LOGIN_REQUEST_CODE = 100;
        
        /// <summary>
        /// A new adapter is created on every OnCreateView. The previous adapter's state is saved
        /// and its event handler detached first.
        /// </summary>
        private MembershipCheckoutViewAdapter viewAdapter;

        /// <summary>
        /// Read from the opt-in manager in each OnCreateView and copied into the adapter.
        /// </summary>
        private bool _userIsUsBased;
        private bool universalOptinConfigEnabled;

        protected MembershipCheckoutManager GetMembershipCheckoutManager() => ViewModel.MembershipCheckoutManager;

        /// <summary>
        /// The purchase button is disabled, and the refresh spinner and view blocker are shown,
        /// while either the membership checkout manager or the payment manager reports loading.
        /// </summary>
        protected virtual bool IsLoading => GetMembershipCheckoutManager().IsLoading()
                                    || GetPaymentManager().IsLoading();

        protected IPaymentManager GetPaymentManager() => ViewModel.PaymentManager;

        protected CheckoutOptinManager GetOptinCheckoutManager() => Locator.Get<CheckoutOptinManager>();

        /// <summary>
        /// Assigned in OnCreate. Nearly every member reads it, so none of them may run before
        /// OnCreate.
        /// </summary>
        protected MembershipCheckoutViewModel ViewModel { get; private set; }

        private SwipeRefreshLayout swipeRefresh;
        private RecyclerView recyclerView;

        private TextView purchaseCheckoutAction;
        private TextView policyTextView;
        private ConstraintLayout policyTextContainerView;
        private Switch policyAgreementSwitch;

        protected TextView GetPoliciesAgreementTextView() => policyTextView;

        protected TextView GetCheckoutPurchaseAction() => purchaseCheckoutAction;

        /// <summary>
        /// Overridable factory that OnCreateView calls each time the view is built, so a subclass
        /// can supply its own adapter type.
        /// </summary>
        protected virtual MembershipCheckoutViewAdapter MakeViewAdapter() =>
            new (Activity, ViewModel);

        protected bool GetPolicyAgreement() => policyAgreementSwitch.Checked;

        /// <summary>
        /// Null until both the adapter and its CVV row view holder exist. The MissingCvv handling
        /// retries when it gets null.
        /// </summary>
        protected View GetCvvInputView() => viewAdapter?.cvvViewHolder?.ItemView;
        
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var membershipsStoreService = Locator.Get<IMembershipsStoreService>();
            // The fragment passes itself as the first argument, which is how the view model
            // reaches the IMembershipCheckoutViewManager callbacks below.
            ViewModel = new MembershipCheckoutViewModel(
                this,
                Locator.Get<IAuthenticationService>(),
                Locator.Get<CyleRa.Checkout.Service.IAccountManager>(),
                Locator.Get<IPaymentManager>(),
                Locator.Get<ICyleRaFacilityService>(),
                Locator.Get<ICyleRaPaymentService>(),
                membershipsStoreService,
                Locator.Get<MembershipCheckoutManager>()
            );

            // Starts the view model's work. OnActivityResult calls it again after a successful
            // login.
            ViewModel.Initialize();
        }

        protected View CreateRootView(MembershipCheckoutViewAdapter adapter, LayoutInflater inflater, ViewGroup container)
        {
            var layoutResId = Resource.Layout.fragment_purchase_membership_checkout_top_sheet;
            
            var view = inflater.Inflate(layoutResId, container, false);

            // ------------------- init swiperefresh layout -------------------
            swipeRefresh = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipeLayout);
            // Pull-to-refresh is turned off, so the layout serves only as a busy indicator driven
            // by UpdateLoadingUi and IsBusy.
            swipeRefresh.Enabled = false;
            SwipeRefreshUtil.SetSwipeRefreshColors(swipeRefresh);
            
            recyclerView = view.FindViewById<RecyclerView>(Resource.Id.fragment_purchase_membership_recycler_view);
            recyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            recyclerView.SetAdapter(adapter);
            adapter.NotifyDataSetChanged();

            // The purchase button is the TextView with this id. Its background is replaced here,
            // and SetStyles later sets a background colour on it.
            purchaseCheckoutAction = view.FindViewById<TextView>(Resource.Id.tax_amount_value);
            purchaseCheckoutAction.SetBackgroundResource(Resource.Drawable.progress_dialog_border);

            policyTextView = view.FindViewById<TextView>(Resource.Id.policy_terms_text_view_date);
            policyTextContainerView = view.FindViewById<ConstraintLayout>(Resource.Id.policy_terms_message_container);
            policyAgreementSwitch = view.FindViewById<Switch>(Resource.Id.policy_terms_switch);

            return view;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Applies when the view is rebuilt while the fragment instance survives. The old
            // adapter writes its state into the bundle, creating one if none was passed, and the
            // new adapter restores it, so that state carries over.
            if (viewAdapter != null)
            {
                // save the state for future restore
                if (savedInstanceState == null) savedInstanceState = new Bundle();
                viewAdapter.SaveInstanceState(savedInstanceState);
                // Detaches the old adapter's event so it stops calling OnUserActionListener once
                // it is replaced.
                UnsubscribeViewAdapter(viewAdapter);
            }
            
            _userIsUsBased = GetOptinCheckoutManager().IsUSBasedAccount();
            universalOptinConfigEnabled = GetOptinCheckoutManager().OptinConfigEnabled();

            viewAdapter = MakeViewAdapter();
            viewAdapter.RestoreInstanceState(savedInstanceState, false);

            viewAdapter.OnKeyActionEvent += OnUserActionListener;
            viewAdapter.IsUsBasedAccount = _userIsUsBased;
            viewAdapter.IsOptinConfigEnabled = universalOptinConfigEnabled;
            viewAdapter.ShowCvvInfoAction = ShowCvvInfoAction;
            
            // Must run before the four calls that follow, because they use the swipe layout,
            // button, policy text view and switch fields that CreateRootView assigns.
            var view = CreateRootView(viewAdapter, inflater, container);

            SetPoliciesAgreementUi();
            OnUiThreadUpdateActionUi();
            UpdateLoadingUi();
            SetStyles();
            return view;
        }

        protected virtual void SetStyles()
        {
            GetCheckoutPurchaseAction().SetBackgroundColor(DroidColors.ControlNormalSecondary);

            SwitchCompatStyles.SetPrimaryStyle(policyAgreementSwitch);
        }

        public override void OnResume()
        {
            base.OnResume();
            (Activity as OnlineStoreActivity).SetScreenTitle(CourseAppsResources.CheckoutTitle);
            // Subscribing in OnResume and unsubscribing in OnPause means a tap is handled only
            // while the fragment is resumed. It also means the handler is never attached twice
            // across pause and resume cycles.
            GetCheckoutPurchaseAction().Click += OnPurchaseMembership;
            // Reloads the payment option on each resume, including when the user returns from the
            // payment manager fragment.
            ViewModel.RefreshPaymentOption();
        }

        public override void OnPause()
        {
            GetCheckoutPurchaseAction().Click -= OnPurchaseMembership;
            base.OnPause();
        }

        protected virtual void OnUiThreadUpdateActionUi()
        {
            ExecuteActionOnUiThread(() =>
            {
                // The adapter gets the current purchasing flag. The button text comes from the
                // view model, and the button is enabled only when nothing is loading.
                viewAdapter.IsPurchasing = GetMembershipCheckoutManager().IsPurchasing;
                var text = ViewModel.CompletePurchaseButtonText;
                GetCheckoutPurchaseAction().Text = text;
                GetCheckoutPurchaseAction().Enabled = !IsLoading;
            });
        }
        
        protected virtual void SetPoliciesAgreementUi()
        {
            // Builds one clickable span for each of the four policies. Each span is set over that
            // policy's own text inside the full policy copy, and each span's click handler calls
            // OnPolicyUrlClicked with the span's URL and that text as the title.
            var policyCopy = ViewModel.GetPoliciesTexts();

            var termsTextSpan = new HyperlinkAttributeSpan(ViewModel.TermsOfUseUrl,
                url => OnPolicyUrlClicked(url, policyCopy.TermsOfUseText));
            var privacyPolicyTextSpan = new HyperlinkAttributeSpan(ViewModel.PrivacyPolicyUrl,
                url => OnPolicyUrlClicked(url, policyCopy.PrivacyPolicyText));
            var membershipTermsTextSpan = new HyperlinkAttributeSpan(ViewModel.MembershipTermsPolicyUrl,
                url => OnPolicyUrlClicked(url, policyCopy.MembershipTermsText));
            var membershipCancellationPolicySpan = new HyperlinkAttributeSpan(ViewModel.MembershipCancellationPolicyUrl,
                url => OnPolicyUrlClicked(url, policyCopy.MembershipCancellationPolicyText));
            
            var policyText = new SpannableString(policyCopy.FullPolicyText);
            
            SpannableStringUtil.TrySetSpan(policyText, termsTextSpan, policyCopy.TermsOfUseText);
            SpannableStringUtil.TrySetSpan(policyText, privacyPolicyTextSpan, policyCopy.PrivacyPolicyText);
            SpannableStringUtil.TrySetSpan(policyText, membershipTermsTextSpan, policyCopy.MembershipTermsText);
            SpannableStringUtil.TrySetSpan(policyText, membershipCancellationPolicySpan, policyCopy.MembershipCancellationPolicyText);

            var textView = GetPoliciesAgreementTextView();

            // formatting
            textView.LinksClickable = true;
            textView.SetLinkTextColor(DroidColors.Accent);
            // LinkMovementMethod is what lets a tap on the text reach the span click handlers.
            // Without it the links would only be coloured.
            textView.MovementMethod = LinkMovementMethod.Instance;
            textView.TextFormatted = policyText;
        }

        protected void ScrollToCvv()
        {
            // A CvvPosition of -1 means the adapter holds no CVV row position. The code then falls
            // back to the second-to-last row; for example, with 6 items it scrolls to position 4.
            if (viewAdapter.CvvPosition != -1)
            {
                recyclerView.GetLayoutManager().ScrollToPosition(viewAdapter.CvvPosition);
            }
            else
            {
                recyclerView.GetLayoutManager().ScrollToPosition(recyclerView.GetAdapter().ItemCount - 2); // second to last
            }
        }

        protected virtual void OnPolicyUrlClicked(string policyUrl, string title)
        {
            // The two membership policy URLs open as in-app HTML dialogs with the title and body
            // from the view model. Any other URL, such as terms of use or privacy policy, opens in
            // the inner web view with the link text as its title.
            if (string.Equals(policyUrl, ViewModel.MembershipTermsPolicyUrl))
            {
                ShowPolicyAgreement(ViewModel.MembershipTermsPolicyTitle, ViewModel.MembershipTermsPolicyBody);
            }
            else if (string.Equals(policyUrl, ViewModel.MembershipCancellationPolicyUrl))
            {
                ShowPolicyAgreement(ViewModel.MembershipCancellationPolicyTitle, ViewModel.MembershipCancellationPolicyBody);
            }
            else
            {
                OpenPolicyUrl(policyUrl, title);
            }
        }

        protected virtual void OpenPolicyUrl(string policyUrl, string title)
        {
            UrlUtil.OpenInnerWebView(Activity as BaseActivity, policyUrl, title);
        }

        protected virtual void ShowPolicyAgreement(string title, string body)
        {
            // Nothing is shown while user actions are blocked or when the policy body is null or
            // empty.
            if (!ViewModel.IsUserActionAllowed)
            {
                return;
            }
            
            if (string.IsNullOrEmpty(body))
            {
                return;
            }
            
            try
            {
                this.ExtendPresentHtmlDialog(title, body);
            }
            catch (Exception e)
            {
                // Any exception from presenting the dialog goes to OnPolicyAgreementError, which
                // is empty here, so it is swallowed unless a subclass overrides that method.
                OnPolicyAgreementError(e);
            }
        }

        protected virtual void OnPolicyAgreementError(Exception e)
        {
        }

        protected virtual void UnsubscribeViewAdapter(MembershipCheckoutViewAdapter va)
        {
            va.OnKeyActionEvent -= OnUserActionListener;
        }


        /// <summary>
        /// Of the adapter's action keys, only SelectPayment is handled here. It opens the payment
        /// options screen.
        /// </summary>
        protected virtual void OnUserActionListener(object sender, StringEventArgs args)
        {
            string eventName = args.Value;
            
            if (eventName == CheckoutActionKey.SelectPayment) ShowPaymentOptions();
        }

        /// <summary>
        /// Ignored while user actions are blocked.
        /// </summary>
        protected virtual void OnPurchaseMembership(object sender, EventArgs args)
        {
            if (!ViewModel.IsUserActionAllowed)
            {
                return;
            }

            var policyAcceptanceChecked = GetPolicyAgreement();
            var enteredCvv = viewAdapter.CvvNumber;

            // Checking the switch state and the CVV is left to the view model. Any failed
            // precondition it reports comes back through OnCheckoutPreconditionFail.
            ViewModel.CompletePurchase(policyAcceptanceChecked, enteredCvv);
        }

        protected virtual void ShowWebView(string url, bool openInWebView = false)
        {
            if (!ViewModel.IsUserActionAllowed) return;
            
            // Exceptions from opening the URL go to OnWebViewException, which does nothing here.
            OpenUrlUtil.OpenUrl(this, url, exception => OnWebViewException(exception));
        }
        
        protected virtual void OnWebViewException(Exception e)
        {
        }

        protected Fragment NewPaymentManagerFragment() => new CheckoutPaymentManagerFragment();

        /// <summary>
        /// Removes itself from the payment fragment's QueryUpdateAccount event before refreshing,
        /// so each subscription fires only once.
        /// </summary>
        private void OnPaymentViewPop(object sender, EventArgs e)
        {
            (sender as CheckoutPaymentManagerFragment).QueryUpdateAccount -= OnPaymentViewPop;
            ViewModel.RefreshPaymentOption();
        }

        /// <summary>
        /// async void because the override must return void. The authentication check is awaited
        /// before choosing to restart the view model or to pop this fragment off the back stack.
        /// </summary>
        public override async void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            if (requestCode == LOGIN_REQUEST_CODE)
            {
                var isAuthenticated = await ViewModel.IsAuthenticated();
                if (isAuthenticated)
                {
                    ViewModel.Initialize();
                }
                else
                {
                    // A user who leaves login without signing in is taken back out of checkout.
                    FragmentManager.PopBackStack();
                }
            }
            else
            {
                // Results for any other request code go to the base class unchanged.
                base.OnActivityResult(requestCode, resultCode, data);
            }
        }

        protected virtual void ShowCheckoutFlowFragment(Fragment fragment)
        {
            ShowCheckoutFlowFragment(fragment, null);
        }

        protected virtual void ShowCheckoutFlowFragment(Fragment fragment, Bundle arguments)
        {
            if (arguments != null)
            {
                fragment.Arguments = arguments;
            }

            // The cast requires the host activity to be an OnlineStoreActivity.
            int containerId = (Activity as OnlineStoreActivity).FragmentContainerId;
            ShowFragment(containerId, fragment);
        }
        
        protected virtual void ShowCvvInfoAction()
        {
            Toast toast = Toast.MakeText(Context, TeeTimeCheckoutFlowResource.CvvInfo, ToastLength.Short);
            toast.Show();
        }

        public void ShowPaymentOptions()
        {            
            if (!ViewModel.IsUserActionAllowed)
            {
                return;
            }
            
            (Activity as BaseActivity).SetScreenTitle(CourseAppsResources.PaymentsPageTitle);
            // The screen title is changed before the payment manager fragment is placed in the
            // activity's container.
            ShowCheckoutFlowFragment(NewPaymentManagerFragment());
        }

        /// <summary>
        /// Like the next two callbacks, this ignores its argument and rebinds the whole list on the
        /// UI thread. The adapter was built with the view model, so a full rebind picks up the new
        /// data.
        /// </summary>
        public void OnProductInvoiceReceived(ProductInvoice productInvoice)
        {
            ExecuteActionOnUiThread(() =>
            {
                RefreshViewAdapterSafely();
            });
        }

        public void OnProductInformationReceived(ProductInformation productInformation)
        {
            ExecuteActionOnUiThread(() =>
            {
                RefreshViewAdapterSafely();
            });
        }

        public void OnPaymentOptionReceived(CreditCardPaymentOption paymentOption)
        {
            ExecuteActionOnUiThread(() =>
            {
                RefreshViewAdapterSafely();
            });
        }
        
        public void UpdateLoadingUi()
        {
            ExecuteActionOnUiThread(() =>
            {
                // The posted action reads IsLoading when it runs, not when UpdateLoadingUi was
                // called. The spinner and the view blocker therefore show the latest state.
                swipeRefresh.Post(() =>
                {
                    var busy = IsLoading;
                    swipeRefresh.Refreshing = busy;
                    UIUtil.AnimateViewBlocker(Activity, View, Resource.Id.myTeeTimesProgressBar, busy);
                });
            });
        }

        public override void IsBusy(bool busy)
        {
            base.IsBusy(busy);
            
            // Can be called before OnCreateView has assigned the swipe layout. In that case only
            // the base class handles it.
            if (swipeRefresh == null) return;
            
            swipeRefresh.Post(() => swipeRefresh.Refreshing = busy);
            UIUtil.AnimateViewBlocker(Activity, View, Resource.Id.myTeeTimesProgressBar, busy);
        }
        
        public void UpdateActionUi()
        {
            OnUiThreadUpdateActionUi();
        }

        public void OnException(Exception exception)
        {
            ExecuteActionOnUiThread(() => OnUiThreadOnException(exception));
        }

        /// <summary>
        /// Turns each failed checkout precondition into a dialog, sometimes adding a highlight. A
        /// value not listed here produces no UI at all.
        /// </summary>
        public void OnCheckoutPreconditionFail(CheckoutPrecondition precondition)
        {
            switch (precondition)
            {
                case CheckoutPrecondition.MissingTeeTimePolicyAgreement: // notify terms not accepted
                    ShowErrorAcknowledgeDialog(TeeTimeCheckoutFlowResource.ErrorMissingTermsAcceptance);
                    // HighlightTerms briefly colours the policy container so the user can see
                    // which switch is missing.
                    HighlightTerms();
                    break;
                case CheckoutPrecondition.MissingCvv:
                    ShowErrorAcknowledgeDialog(TeeTimeCheckoutFlowResource.ErrorMissingCvv);
                    var cvvView = GetCvvInputView();
                    // Scrolling first gives the CVV row a chance to be bound. GetCvvInputView may
                    // still return null at this point.
                    ScrollToCvv();
                    if (cvvView != null)
                    {
                        HighlightView(cvvView, 2.5d);
                    }
                    else
                    {
                        // When the row is not bound yet, the code waits 2 seconds on a background
                        // task and then highlights on the UI thread. It looks the view up again at
                        // that moment; if it is still null, HighlightView does nothing, because
                        // every call in it is null-conditional.
                        Task.Run(async () =>
                        {
                            await Task.Delay(2000);
                            ExecuteActionOnUiThread(() => HighlightView(GetCvvInputView(), 2.5d));
                        });
                    }
                    break;
                case CheckoutPrecondition.MissingPaymentMethod: // notify need to set payment option
                    // Uses the select-payment dialog code, so a positive press opens payment
                    // options.
                    ShowErrorSelectPaymentManager(TeeTimeCheckoutFlowResource.ErrorMissingPaymentMethod);
                    break;
                case CheckoutPrecondition.InvalidPaymentMethod: // notify need to update payment option
                    ShowErrorSelectPaymentManager(TeeTimeCheckoutFlowResource.ErrorInvalidPaymentMethod);
                    break;
                case CheckoutPrecondition.InvalidPaymentMethodForVip: // notify need to update payment option
                    ShowInvalidVipPaymentMethod();
                    break;
                case CheckoutPrecondition.ExpiredPaymentMethod: // notify need to update expired payment option. differs from valid because previus error is for vip flow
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

        /// <summary>
        /// A modal dialog with its own tag and Continue and Cancel labels. OnDialogAction takes no
        /// action for its code.
        /// </summary>
        protected virtual void ShowInvalidVipPaymentMethod()
        {
            ShowErrorSelectPaymentManager(TeeTimeCheckoutFlowResource.ErrorUnsupportedVipPaymentMethod,
                TeeTimeCheckoutFlowResource.ContinueAction,
                TeeTimeCheckoutFlowResource.ErrorActionCancel,
                InvalidVipPaymentMethodDialogCode,
                "invalidVipPaymentTag",
                true);
        }

        /// <summary>
        /// Fills in the select-payment action label and SelectPaymentDialogCode, which is the one
        /// code OnDialogAction reacts to.
        /// </summary>
        protected virtual void ShowErrorSelectPaymentManager(string s, string tag = "", bool isModal = false)
        {
            ShowErrorSelectPaymentManager(s, TeeTimeCheckoutFlowResource.ErrorSelectPaymentAction,
                TeeTimeCheckoutFlowResource.ErrorActionCancel, SelectPaymentDialogCode, tag, isModal);
        }

        protected virtual void ShowErrorSelectPaymentManager(string s, string positiveAction, string negativeAction, int dialogCode, string tag, bool isModal)
        {
            ShowActionDialog("", s, positiveAction, dialogCode, negativeAction, tag, isModal);
        }

        /// <summary>
        /// Offers a single close button, with no negative action, under the default dialog tag.
        /// </summary>
        protected virtual void ShowErrorAuthentication(string s)
        {
            ShowActionDialog("", s, TeeTimeCheckoutFlowResource.ErrorActionClose, AuthenticationInconsistencyDialogCode,
                "");
        }

        public void ContinueToConfirmation()
        {
            ExecuteActionOnUiThread(() =>
            {
                var confirmationFragment = new MembershipsConfirmationFragment();
                // Unlike ShowCheckoutFlowFragment, this only needs a BaseActivity to supply the
                // container id.
                int containerId = (Activity as BaseActivity).FragmentContainerId;
                ShowFragment(containerId, confirmationFragment);
            });
        }

        protected virtual void HighlightTerms()
        {
            // Yellow for 1000 ms, after which the container becomes transparent rather than
            // getting back its earlier background. The delay needs an attached view, because it
            // uses the view's Handler.
            policyTextContainerView?.SetBackgroundColor(Android.Graphics.Color.LightGoldenrodYellow);
            
            policyTextContainerView?.Handler?.PostDelayed(() =>
            {
                policyTextContainerView?.SetBackgroundColor(Android.Graphics.Color.Transparent);
            }, 1000);
        }

        /// <summary>
        /// Saves the current background, paints the view yellow and puts the saved background back
        /// after durationSeconds; for example, 2.5 gives 2500 ms. A detached view has no Handler,
        /// so View.PostDelayed is used instead, which Android queues until the view is attached.
        /// </summary>
        protected virtual void HighlightView(View view, double durationSeconds = 1d)
        {
            var oldBG = view?.Background;

            view?.SetBackgroundColor(Android.Graphics.Color.Yellow);
            if (view != null && view?.Handler == null)
            {
                view?.PostDelayed(() =>
                {
                    view.Background = oldBG;
                }, (long)(1000 * durationSeconds));    
            }
            else
            {
                view?.Handler?.PostDelayed(() =>
                {
                    view.Background = oldBG;
                }, (long)(1000 * durationSeconds));
            }
        }

        protected virtual void OnUiThreadOnException(Exception exception)
        {
            // After the error dialog, the list, loading state and button are refreshed so they no
            // longer show stale busy state.
            ShowErrorDialog(exception);
            OnUiThreadUpdateUi();
        }

        protected virtual void OnUiThreadUpdateUi()
        {
            ExecuteActionOnUiThread(() =>
            {
                RefreshViewAdapterSafely();
                UpdateLoadingUi();
                OnUiThreadUpdateActionUi();
            });
        }

        protected void RefreshViewAdapterSafely() => RefreshViewAdapterSafely(recyclerView);
        
        protected void RefreshViewAdapterSafely(RecyclerView recyclerView)
        {
            // NotifyDataSetChanged is posted to the RecyclerView's queue instead of being called
            // directly, so it does not run during a layout or scroll pass.
            recyclerView.Post(() => recyclerView.GetAdapter().NotifyDataSetChanged());
        }

        /// <summary>
        /// A no-internet error shows a fixed message, an OnlineStoreApiException shows its own
        /// message, and anything else shows the generic unknown-error text.
        /// </summary>
        protected virtual void ShowErrorDialog(Exception e)
        {
            if (e is NoInternetException)
            {
                ShowErrorAcknowledgeDialog(CoursePlayModuleResource.ErrorNoInternet);
            }
            else if (e is OnlineStoreApiException)
            {
                ShowErrorAcknowledgeDialog(e.Message);
            }
            else
            {
                ShowErrorAcknowledgeDialog(CoursePlayModuleResource.ErrorUnknown);
            }
        }

        /// <summary>
        /// Defaults to dialog code 0, with no negative action and the shared default tag, so it is
        /// not modal.
        /// </summary>
        protected virtual void ShowErrorAcknowledgeDialog(string s, int dialogCode = 0)
        {
            var action = CoursePlayModuleResource.ErrorActionClose;
            ShowActionDialog("", s, action, dialogCode, "", "", false);
        }

        protected virtual void ShowActionDialog(string title, string message, string positiveAction, int dialogCode, string negativeAction = "", string tag = "", bool isModal = false)
        {
            if (string.IsNullOrEmpty(tag))
            {
                tag = ActionDialogTag;
            }
            // A dialog is shown only if no fragment already holds the tag. A second dialog with
            // the same tag is dropped, not queued.
            if (FragmentManager.FindFragmentByTag(tag) == null)
            {
                var dialog = ActionDialogFragment.NewInstance(title, message, dialogCode, positiveAction, negativeAction, isModal);
                dialog.SetTargetFragment(this, 0);
                dialog.Show(FragmentManager, tag);
            }
        }

        public void OnNotAuthenticated()
        {
            Intent intent = new Intent(Activity, typeof(LoginActivity));
            // The result comes back through OnActivityResult with LOGIN_REQUEST_CODE.
            StartActivityForResult(intent, LOGIN_REQUEST_CODE);
        }

        public void OnDialogAction(int dialogCode, DialogButtonType buttonType)
        {
            // Only a positive press on the select-payment dialog does anything. Other codes,
            // negative presses and cancels are ignored.
            if (buttonType == DialogButtonType.Positive && dialogCode == SelectPaymentDialogCode)
            {
                ShowPaymentOptions();
            }
        }

        public void OnDialogCancel(int dialogCode)
        {
            
        }
    }
}
