/*
 * Runs the gift-certificate checkout screen: it builds a GiftCertificateCheckoutViewModel from
 * services resolved through Locator, lists its content in a RecyclerView through
 * GiftCertificateCheckoutViewAdapter, and reacts to the view model's callbacks through
 * IGiftCertificateCheckoutViewManager. The custom toolbar's right button is the purchase action;
 * its Click handler is attached in OnResume, detached in OnPause, and sends the policy switch
 * state and the adapter's CVV text to CompletePurchase. A failed checkout precondition becomes an
 * action dialog, sometimes with a highlight or a scroll to the related input, and a positive
 * answer on the select-payment dialog opens the payment manager screen. The loading state of both
 * the checkout and payment managers drives the purchase button, the refresh spinner and the view
 * blocker. Login runs as LoginActivity started for a result, after which the view model is
 * re-initialized or the screen is popped.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using CyleRa.Business;
using CyleRa.Business.Common;
using CyleRa.Business.CyleraAPI.Models.Products;
using CyleRa.Business.OnlineStore.Services.GiftCertificate;
using CyleRa.Business.OnlineStore.ViewManagers.GiftCertificate;
using CyleRa.Business.OnlineStore.ViewModels.GiftCertificate.Checkout;
using CyleRa.Business.Resources;
using CyleRa.Business.Store;
using CyleRa.Checkout.Droid.Util;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Checkout.Model.PayOption;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Presenter;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.CoursePlay.Service;
using CyleRa.Droid;
using CyleRa.Droid.Base;
using CyleRa.Droid.CheckoutFlow;
using CyleRa.Droid.CheckoutFlow.Views;
using CyleRa.Droid.OnlineStore.Adapters.GiftCertificates;
using CyleRa.Droid.Util;
using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.Mobile.AppTheme.Droid;

using Cylera.Mobile.Services.Authentication;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Common.EventArguments;
using Cylera.Mobile.Services.Common.MessageHandler;

namespace CyleRa.Droid.OnlineStore.Fragments.GiftCertificates
{
    public class GiftCertificatesCheckoutFragment : BaseFragment
        , IGiftCertificateCheckoutViewManager
        , IDialogActionListener
    {
        /// <summary>
        /// Set only in OnCreate, and only while null, so an existing view model is kept when
        /// OnCreate runs again on the same instance.
        /// </summary>
        protected CyleRa.Business.OnlineStore.ViewModels.GiftCertificate.Checkout.GiftCertificateCheckoutViewModel ViewModel { get; private set; }
        protected GiftCertificateCheckoutManager GetGiftCertificateCheckoutManager() => ViewModel.GiftCertificateCheckoutManager;
        protected IPaymentManager GetPaymentManager() => ViewModel.PaymentManager;

        /// <summary>
        /// True while either manager is loading; it is read when the purchase button is enabled or
        /// disabled and when the spinner and view blocker are updated.
        /// </summary>
        protected virtual bool IsLoading => GetGiftCertificateCheckoutManager().IsLoading() || GetPaymentManager().IsLoading();
        /// <summary>
        /// Each read creates a new instance, so every call to ShowPaymentOptions pushes a fresh
        /// payment manager screen.
        /// </summary>
        protected Fragment NewPaymentManagerFragment => new CheckoutPaymentManagerFragment();

        private SwipeRefreshLayout swipeRefresh;
        private RecyclerView recyclerView;
        protected GiftCertificateCheckoutViewAdapter viewAdapter;

        private Switch _policyAgreementSwitch;
        private TextView _policyTextView;
        private AndroidX.ConstraintLayout.Widget.ConstraintLayout _policyConstraintLayout;

        private CheckoutToolbar _toolbar;
        
        /// <summary>
        /// Null until the adapter has bound its CVV view holder; the MissingCvv branch of
        /// OnCheckoutPreconditionFail handles that case with a delayed retry.
        /// </summary>
        protected View GetCvvInputView() => viewAdapter?.CvvViewHolder?.ItemView;
        /// <summary>
        /// Valid only after OnViewCreated has looked up the switch.
        /// </summary>
        protected bool GetPolicyAgreement() => _policyAgreementSwitch.Checked;
        
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (ViewModel == null)
            {
                // Passes this fragment as the view manager, so the view model's callbacks land on
                // the interface methods below.
                ViewModel = new GiftCertificateCheckoutViewModel(this, Locator.Get<IAuthenticationService>(), Locator.Get<IPaymentManager>()
                    , Locator.Get<ICyleRaPaymentService>(), Locator.Get<GiftCertificateCheckoutManager>());
            }
            // Called on every OnCreate, including when the view model already existed.
            ViewModel.Initialize();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The adapter must exist before CreateRootView, which attaches it to the RecyclerView.
            viewAdapter = new GiftCertificateCheckoutViewAdapter(Activity, ViewModel);
            viewAdapter.ShowCvvInfoAction = ShowCvvInfoAction;
            View rootView = CreateRootView(viewAdapter, inflater, container);
            
            _toolbar = rootView.FindViewById<CheckoutToolbar>(Resource.Id.rootToolbar);
            // Needs _toolbar from the line above; it also creates the right button that
            // GetCheckoutPurchaseAction returns.
            SetupCustomToolbarIfInPopupMode();
            
            OnUiThreadUpdateActionUi(); 
            // Its work is posted through swipeRefresh, so it runs after this method returns and
            // Fragment.View is available for the view blocker.
            UpdateLoadingUi();
            
            return rootView;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // The policy views are looked up here, after the root view exists;
            // SetPoliciesAgreementUi depends on all three.
            _policyTextView = view.FindViewById<TextView>(Resource.Id.policyTextView);
            _policyAgreementSwitch = view.FindViewById<Switch>(Resource.Id.policyAgreementSwitch);
            _policyConstraintLayout = view.FindViewById<AndroidX.ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.policyConstraintLayout);
            SetPoliciesAgreementUi();
        }

        public override void OnResume()
        {
            base.OnResume();
            // Subscribed here and removed in OnPause so that repeated resumes never attach the
            // same handler twice.
            viewAdapter.OnKeyActionEvent += OnUserActionListener;
            GetCheckoutPurchaseAction().Click += OnPurchaseGiftCertificate;
            ((AndroidX.AppCompat.App.AppCompatActivity)Activity).SupportActionBar.Hide();
            // Re-reads the payment option on each resume, including the return from the payment
            // manager screen opened by ShowPaymentOptions.
            ViewModel.RefreshPaymentOption();
        }

        public override void OnPause()
        {
            GetCheckoutPurchaseAction().Click -= OnPurchaseGiftCertificate;
            viewAdapter.OnKeyActionEvent -= OnUserActionListener;
            base.OnPause();
        }
        
        public override void OnStop()
        {
            ((AndroidX.AppCompat.App.AppCompatActivity)Activity).SupportActionBar.Show();
            base.OnStop();
        }
        
        /// <summary>
        /// Matched in OnActivityResult against the login started by OnNotAuthenticated.
        /// </summary>
        static protected int LoginRequestCode = 100;

        /// <summary>
        /// The result code is not checked; whether login succeeded is decided by asking the view
        /// model.
        /// </summary>
        public override async void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            if (requestCode == LoginRequestCode)
            {
                var isAuthenticated = await ViewModel.IsAuthenticated();
                if (isAuthenticated)
                {
                    ViewModel.Initialize();
                }
                else
                {
                    // Login did not complete, so this checkout screen is removed from the back
                    // stack.
                    FragmentManager.PopBackStack();
                }
            }
            else
            {
                base.OnActivityResult(requestCode, resultCode, data);
            }
        }

        /// <summary>
        /// Replaces the content with the confirmation screen, on the UI thread, in the container
        /// reported by the host BaseActivity.
        /// </summary>
        public void ContinueToConfirmation()
        {
            ExecuteActionOnUiThread(() =>
            {
                var fragment = new GiftCertificatesConfirmationFragment();
                var containerId = (Activity as BaseActivity).FragmentContainerId;
                ShowFragment(containerId, fragment);
            });
        }

        /// <summary>
        /// Dialog codes are handed to ShowActionDialog and come back in OnDialogAction; only
        /// SelectPaymentDialogCode leads to an action there.
        /// </summary>
        static protected int AuthenticationInconsistencyDialogCode = 201;
        static protected int SelectPaymentDialogCode = 202;
        static protected int AcceptAgreementsDialogCode = 205;

        /// <summary>
        /// ShowActionDialog uses this tag when none is given and shows nothing while a fragment
        /// with the tag already exists, so untagged dialogs never stack.
        /// </summary>
        protected string ActionDialogTag { get; set; } = "ActionDialogTag";

        /// <summary>
        /// Maps each precondition to a message and a dialog kind; a value not listed shows nothing.
        /// </summary>
        public void OnCheckoutPreconditionFail(CheckoutPrecondition precondition)
        {
            switch (precondition)
            {
                case CheckoutPrecondition.MissingTeeTimePolicyAgreement:
                    ShowErrorAcknowledgeDialog(TeeTimeCheckoutFlowResource.ErrorMissingTermsAcceptance);
                    HighlightTerms();
                    break;
                case CheckoutPrecondition.MissingCvv:
                    ShowErrorAcknowledgeDialog(TeeTimeCheckoutFlowResource.ErrorMissingCvv);
                    // Read before scrolling; it is null when the CVV row has not been bound yet.
                    var cvvInputView = GetCvvInputView();
                    ScrollToCvv();
                    if (cvvInputView != null)
                    {
                        HighlightView(cvvInputView, 2.5);
                    }
                    else
                    {
                        // The CVV row is not bound yet, so this waits 2 s off the UI thread to let
                        // the scroll bind it, then highlights it on the UI thread; if it is still
                        // null, HighlightView does nothing.
                        Task.Run(async () =>
                        {
                            await Task.Delay(TimeSpan.FromSeconds(2));
                            ExecuteActionOnUiThread(() => HighlightView(GetCvvInputView(), 2.5));
                        });
                    }
                    break;
                case CheckoutPrecondition.MissingPaymentMethod:
                    // Payment problems use the select-payment dialog, whose positive button opens
                    // the payment options through OnDialogAction.
                    ShowErrorSelectPaymentManager(TeeTimeCheckoutFlowResource.ErrorMissingPaymentMethod);
                    break;
                case CheckoutPrecondition.InvalidPaymentMethod:
                    ShowErrorSelectPaymentManager(TeeTimeCheckoutFlowResource.ErrorInvalidPaymentMethod);
                    break;
                case CheckoutPrecondition.ExpiredPaymentMethod:
                    ShowErrorSelectPaymentManager(TeeTimeCheckoutFlowResource.ErrorExpiredPaymentMethod);
                    break;
                case CheckoutPrecondition.MissingVipInformation:
                    ShowErrorAcknowledgeDialog(TeeTimeCheckoutFlowResource.ErrorVip);
                    break;
                case CheckoutPrecondition.AuthenticationInconsistency:
                    // Uses AuthenticationInconsistencyDialogCode, which OnDialogAction ignores, so
                    // the close button only dismisses the dialog.
                    ShowErrorAuthentication(TeeTimeCheckoutFlowResource.ErrorAuthenticationInconsistency);
                    break;
                case CheckoutPrecondition.UnauthorizedPayment:
                    ShowErrorAuthentication(TeeTimeCheckoutFlowResource.ErrorUnauthorizedPayment);
                    break;
            }
        }

        public void OnDialogAction(int dialogCode, DialogButtonType buttonType)
        {
            // Acts only on the positive button of the select-payment dialog; every other code or
            // button is ignored.
            if ((int)buttonType == (int)DialogButtonType.Positive && dialogCode == SelectPaymentDialogCode) // Select payment
            {
                ShowPaymentOptions();
            }
        }

        public void OnDialogCancel(int dialogCode)
        {
        }

        /// <summary>
        /// May be called off the UI thread, so the dialog and refresh are marshalled onto it.
        /// </summary>
        public void OnException(Exception exception)
        {
            ExecuteActionOnUiThread(() => OnUiThreadOnException(exception));
        }

        public void OnNotAuthenticated()
        {
            var activityIntent = new Intent(Activity, typeof(LoginActivity));
            // The outcome returns through OnActivityResult with LoginRequestCode.
            StartActivityForResult(activityIntent, LoginRequestCode);
        }

        /// <summary>
        /// All three data callbacks just rebind the adapter, which reads its content from the view
        /// model.
        /// </summary>
        public void OnPaymentOptionReceived(CreditCardPaymentOption paymentOption) => ExecuteActionOnUiThread(RefreshViewAdapterSafely);

        public void OnProductInformationReceived(ProductInformation productInformation) => ExecuteActionOnUiThread(RefreshViewAdapterSafely);

        public void OnProductInvoiceReceived(ProductInvoice productInvoice) => ExecuteActionOnUiThread(RefreshViewAdapterSafely);

        public void ShowPaymentOptions()
        {
            // Ignored while the view model does not allow user actions.
            if (!ViewModel.IsUserActionAllowed) return;

            (Activity as BaseActivity).SetScreenTitle(CourseAppsResources.PaymentsPageTitle);
            ShowCheckoutFlowFragment(NewPaymentManagerFragment);
        }
        
        public void UpdateActionUi() => OnUiThreadUpdateActionUi();

        /// <summary>
        /// The work is queued twice, first onto the UI thread and then onto swipeRefresh's queue,
        /// so IsLoading is read when the posted block runs, not when this method is called.
        /// </summary>
        public void UpdateLoadingUi()
        {
            ExecuteActionOnUiThread(() =>
            {
                swipeRefresh.Post(() =>
                {
                    var loading = IsLoading;
                    swipeRefresh.Refreshing = loading;
                    UIUtil.AnimateViewBlocker(Activity, this.View, CyleRa.Checkout.Droid.Resource.Id.viewBlocker, loading);
                });
            });
        }

        /// <summary>
        /// Inflates without attaching to the container because the fragment framework adds the
        /// returned view itself.
        /// </summary>
        protected View CreateRootView(GiftCertificateCheckoutViewAdapter adapter, LayoutInflater inflater, ViewGroup container)
        {
            int resId = CyleRa.Checkout.Droid.Resource.Layout.activity_gift_cert_checkout;
            var rootView = inflater.Inflate(resId, container, false);

            swipeRefresh = rootView.FindViewById<SwipeRefreshLayout>(CyleRa.Checkout.Droid.Resource.Id.detailsContainer);
            // Pull-to-refresh is turned off; the layout serves only as a loading spinner.
            swipeRefresh.Enabled = false;
            SwipeRefreshUtil.SetSwipeRefreshColors(swipeRefresh);

            recyclerView = rootView.FindViewById<RecyclerView>(CyleRa.Checkout.Droid.Resource.Id.recyclerView);
            recyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            recyclerView.SetAdapter(adapter);

            return rootView;
        }

        protected virtual void ShowCheckoutFlowFragment(Fragment fragment)
        {
            ShowCheckoutFlowFragment(fragment, null);
        }

        /// <summary>
        /// Existing arguments are replaced only when new ones are given; the host activity must be
        /// an OnlineStoreActivity to supply the container id.
        /// </summary>
        protected virtual void ShowCheckoutFlowFragment(Fragment fragment, Bundle arguments)
        {
            if (arguments != null)
            {
                fragment.Arguments = arguments;
            }
            
            var containerId = (Activity as OnlineStoreActivity).FragmentContainerId;
            ShowFragment(containerId, fragment);
        }

        protected void RefreshViewAdapterSafely() => RefreshViewAdapterSafely(recyclerView);

        protected void RefreshViewAdapterSafely(RecyclerView recyclerView)
        {
            // Posted to the RecyclerView's queue so the change notification does not arrive in the
            // middle of a layout or scroll pass.
            recyclerView.Post(() => recyclerView.GetAdapter().NotifyDataSetChanged());
        }

        protected virtual void OnUiThreadUpdateActionUi()
        {
            ExecuteActionOnUiThread(() =>
            {
                // The purchase button stays disabled while either manager is loading.
                GetCheckoutPurchaseAction().Enabled = !IsLoading;
            });
        }

        protected virtual void OnUserActionListener(object sender, StringEventArgs args)
        {
            var actionKey = args.Value;

            // The SelectPayment key is the only one handled here.
            if (actionKey == CheckoutActionKey.SelectPayment) ShowPaymentOptions();
        }

        protected virtual void SetPoliciesAgreementUi()
        {
            // FullPolicyText holds the three link texts; one hyperlink span is set for each, and
            // each click handler carries its own text as the title.
            var policyCopy = ViewModel.GetPoliciesTexts();

            var termsSpannableAction = new HyperlinkAttributeSpan(ViewModel.TermsOfUseUrl, url => OnPolicyUrlClicked(url, policyCopy.TermsOfUseText));
            var termsPolicySpannableAction = new HyperlinkAttributeSpan(ViewModel.PrivacyPolicyUrl, url => OnPolicyUrlClicked(url, policyCopy.PrivacyPolicyText));
            // This span's URL is TermsPolicyUrl, which OnPolicyUrlClicked shows as an in-app HTML
            // dialog instead of a web view.
            var memberPolicySpannableAction = new HyperlinkAttributeSpan(ViewModel.TermsPolicyUrl, url => OnPolicyUrlClicked(url, policyCopy.MembershipTermsText));

            var policySpannableString = new SpannableString(policyCopy.FullPolicyText);
            SpannableStringUtil.TrySetSpan(policySpannableString, termsSpannableAction, policyCopy.TermsOfUseText);
            SpannableStringUtil.TrySetSpan(policySpannableString, termsPolicySpannableAction, policyCopy.PrivacyPolicyText);
            SpannableStringUtil.TrySetSpan(policySpannableString, memberPolicySpannableAction, policyCopy.MembershipTermsText);

            var policiesTextView = _policyTextView;
            policiesTextView.LinksClickable = true;
            policiesTextView.SetLinkTextColor(DroidColors.Accent);
            // LinkMovementMethod lets the clickable spans receive taps.
            policiesTextView.MovementMethod = LinkMovementMethod.Instance;
            policiesTextView.TextFormatted = policySpannableString;
            // Flashes the policy text yellow for 1000 ms when it is first shown.
            policiesTextView.SetBackgroundColor(Color.LightGoldenrodYellow);
            policiesTextView.PostDelayed(() =>
            {
                policiesTextView.SetBackgroundColor(Color.White);
            }, 1000);

            SwitchCompatStyles.SetPrimaryStyle(_policyAgreementSwitch);
            _policyAgreementSwitch.SetBackgroundColor(Color.White);

            _policyConstraintLayout.SetBackgroundColor(Color.White);
        }

        protected virtual void OnPolicyUrlClicked(string policyUrl, string title)
        {
            // Example: a tap on the membership terms span carries TermsPolicyUrl and opens the
            // view model's title and body in a dialog, while a tap on the terms-of-use span opens
            // its URL in the inner web view with the terms-of-use text as title.
            if (string.Equals(policyUrl, ViewModel.TermsPolicyUrl))
            {
                ShowPolicyAgreement(ViewModel.TermsPolicyTitle, ViewModel.TermsPolicyBody);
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
            if (!ViewModel.IsUserActionAllowed) return;

            // An empty or null body shows nothing.
            if (string.IsNullOrEmpty(body))
            {
                return;
            }

            try
            {
                CheckoutModuleDialogUtil.ExtendPresentHtmlDialog(this, title, body);
            }
            catch (Exception exception)
            {
                // Errors go to OnPolicyAgreementError, which is empty here, so they are dropped
                // unless a subclass overrides it.
                OnPolicyAgreementError(exception);
            }
        }

        protected virtual void OnPolicyAgreementError(Exception e)
        {
        }

        /// <summary>
        /// The right text button of the custom toolbar; null when no toolbar was found in the
        /// layout.
        /// </summary>
        protected virtual TextView GetCheckoutPurchaseAction() => _toolbar?.RightTextButton;
        
        protected virtual void ShowCvvInfoAction()
        {
            var toast = Toast.MakeText(Context, TeeTimeCheckoutFlowResource.CvvInfo, ToastLength.Short);
            toast.Show();
        }
        
        /// <summary>
        /// The default dialogCode of 0 matches none of the codes that OnDialogAction acts on.
        /// </summary>
        protected virtual void ShowErrorAcknowledgeDialog(string s, int dialogCode = 0)
        {
            var positiveAction = CoursePlayModuleResource.ErrorActionClose;
            ShowActionDialog("", s, positiveAction, dialogCode);
        }

        protected virtual void ShowActionDialog(string title, string message, string positiveAction, int dialogCode, string negativeAction = "", string tag = "", bool isModal = false)
        {
            if (string.IsNullOrEmpty(tag)) // if none is provided
            {
                tag = ActionDialogTag; // use default
            }

            if (FragmentManager.FindFragmentByTag(tag) == null) // show dialog only if was not shown/added previously
            {
                var dialog = ActionDialogFragment.NewInstance(
                    title: title,
                    message: message,
                    dialogCode: dialogCode,
                    positiveActionText: positiveAction, negativeActionText: negativeAction,
                    isModal: isModal);
                // Makes this fragment the target so the dialog's button taps come back to
                // OnDialogAction.
                dialog.SetTargetFragment(this, 0); // to be notified after user taps in on any button
                dialog.Show(FragmentManager, tag);
            }
        }
        
        /// <summary>
        /// NoInternetException and OnlineStoreApiException get specific messages; every other
        /// exception gets the generic unknown error.
        /// </summary>
        protected virtual void ShowErrorDialog(Exception e)
        {
            if (e is NoInternetException)
            {
                ShowErrorAcknowledgeDialog(CoursePlayModuleResource.ErrorNoInternet);
            }
            else if (e is OnlineStoreApiException)
            {
                ShowErrorAcknowledgeDialog(e.Message); // OnlineStoreApiException's message is a more meaningful message
            }
            else
            {
                ShowErrorAcknowledgeDialog(CoursePlayModuleResource.ErrorUnknown);
            }
        }
        
        protected virtual void ShowErrorSelectPaymentManager(string s, string tag = "", bool isModal = false)
        {
            // Supplies the default buttons, Select Payment and Cancel, and
            // SelectPaymentDialogCode.
            ShowErrorSelectPaymentManager(s, TeeTimeCheckoutFlowResource.ErrorSelectPaymentAction, TeeTimeCheckoutFlowResource.ErrorActionCancel, SelectPaymentDialogCode, tag, isModal);
        }

        protected virtual void ShowErrorSelectPaymentManager(string s, string positiveAction, string negativeAction, int dialogCode, string tag, bool isModal)
        {
            ShowActionDialog("", s, positiveAction, dialogCode, negativeAction , tag, isModal);
        }

        protected virtual void ShowErrorAuthentication(string s)
        {
            var positiveAction = TeeTimeCheckoutFlowResource.ErrorActionClose;
            ShowActionDialog("", s, positiveAction, AuthenticationInconsistencyDialogCode);
        }
        
        protected virtual void HighlightTerms()
        {
            var textView = _policyTextView;
            textView.SetBackgroundColor(Color.LightGoldenrodYellow);
            // Turns the terms text yellow for 1000 ms to point the user at the agreement.
            textView.Handler.PostDelayed(() =>
            {
                textView.SetBackgroundColor(Color.White);
            }, 1000);
        }
        
        /// <summary>
        /// Saves the current background drawable, paints the view yellow and restores it after the
        /// duration, e.g. 2.5 s gives a delay of 2500 ms; a null view does nothing.
        /// </summary>
        protected virtual void HighlightView(View view, double durationSeconds = 1)
        {
            var oldBG = view?.Background;
            view?.SetBackgroundColor(Color.Yellow);
            // A view without a Handler is not attached yet; View.PostDelayed then queues the
            // restore until it is, while an attached view uses its Handler directly.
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

        protected void ScrollToCvv()
        {
            // CvvPosition -1 means the row position is unknown, so the list scrolls to the
            // second-to-last item instead, e.g. position 4 of 6 items.
            if (viewAdapter.CvvPosition != -1)
            {
                recyclerView.GetLayoutManager().ScrollToPosition(viewAdapter.CvvPosition);
            }
            else
            {
                recyclerView.GetLayoutManager().ScrollToPosition(recyclerView.GetAdapter().ItemCount - 2);// cvv is placed above the card list
            }
        }

        /// <summary>
        /// Shows the error dialog first, then refreshes the list, the loading state and the
        /// purchase button.
        /// </summary>
        protected virtual void OnUiThreadOnException(Exception exception)
        {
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
        
        /// <summary>
        /// Sets the title and a cancel button that pops this screen; the right button's callback is
        /// empty because purchases are handled by the Click handler attached in OnResume.
        /// </summary>
        private void SetupCustomToolbarIfInPopupMode()
        {
            if (_toolbar == null) return;
            
            _toolbar.ResetToolbar();
            _toolbar.Title = TeeTimeCheckoutFlowResource.TeeTimeCheckoutScreenTitle; 
            _toolbar.SetLeftTextButton(CourseAppsResources.FormCancelLabel, () => CloseDialog());
            _toolbar.SetRightTextButton(CourseAppsResources.GiftCertificateCheckoutBuyButton, () => { });
        }
        
        private void CloseDialog()
        {
            FragmentManager.PopBackStack();
        }
        
        private void OnPurchaseGiftCertificate(object sender, EventArgs e)
        {
            // Ignored while the view model does not allow user actions.
            if (!ViewModel.IsUserActionAllowed) return;
            var policyAgreement = GetPolicyAgreement();
            var cvvNumber = viewAdapter.CvvNumber;
            
            // The switch state and raw CVV text go to the view model, which decides whether the
            // purchase can proceed.
            ViewModel.CompletePurchase(policyAgreement, cvvNumber);
        }
    }
}
