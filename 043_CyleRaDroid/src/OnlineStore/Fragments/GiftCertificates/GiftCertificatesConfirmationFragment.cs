/*
 * Shows the confirmation screen for a gift certificate order, either right after checkout or when
 * a past order is opened from order history. The constructor builds a view model that receives
 * this fragment as its view manager. OnCreateView inflates the layout, looks up every view and
 * styles it, and OnViewCreated then either loads an existing order or initializes a new
 * confirmation. The view-manager callbacks OnInitialized and OnNotAuthenticated fill the views or
 * open login, always on the main thread. IsOrderHistory, derived from OrderId, picks the layout,
 * toolbar and screen title, so OrderId must be set before the view is created.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using CyleRa.Business;
using CyleRa.Business.Common;
using CyleRa.Business.OnlineStore.ViewModels.GiftCertificate.Confirmation;
using CyleRa.Business.OnlineStore.ViewModels.Membership.Confirmation;
using CyleRa.Business.Services.Features;
using CyleRa.Checkout.Droid.Util;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.Base;
using CyleRa.Droid.CheckoutFlow.Views;
using CyleRa.Droid.OnlineStore.Activities;
using CyleRa.Droid.Util;
using CyleRa.Mobile.AppTheme.Droid;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.TeetimeResult.Droid.Views.Utils;
using CyleRa.Business.Resources;
using CyleRa.Business.Store;
using CyleRa.Business.OnlineStore.Services.GiftCertificate;
using CyleRa.Business.OnlineStore.ViewManagers.GiftCertificate;

namespace CyleRa.Droid.OnlineStore.Fragments.GiftCertificates
{
    public class GiftCertificatesConfirmationFragment : BaseFragment, IGiftCertificateConfirmationViewManager
    {
        /// <summary>
        /// Request code passed with the login intent so the returning result can be told apart from
        /// other activity results.
        /// </summary>
        private const int LOGIN_REQUEST_CODE = 100;

        private TextView courseNameTextView;
        private TextView courseAddressTextView;

        private TextView giftCardNameTextView;

        private TextView priceTextView;
        private TextView priceValue;

        private TextView recipientNameLabelTextView;
        private TextView recipientNameTextView;

        private TextView recipientEmailLabelTextView;
        private TextView recipientEmailTextView;

        private TextView dateLabelTextView;
        private TextView dateValueTextView;

        private TextView giftMessageLabelTextView;
        private TextView messageTextView;

        private TextView paymentInfoLabelTextView;
        private TextView paymentInfoValueTextView;

        private TextView subtotalTitleTextView;
        private TextView subtotalValueTextView;

        private TextView convenienceFeeLabelTextView;
        private TextView convenienceFeeValueTextView;

        private TextView estimatedTaxesLabelTextView;
        private TextView estimatedTaxesValueTextView;

        private TextView grandTotalLabelTextView;
        private TextView grandTotalValueTextView;

        private TextView dueAtCourseLabelTextView;
        private TextView dueAtCourseValueTextView;

        private TextView paidLabelTextView;
        private TextView paidValueTextView;

        private TextView policyTextView;
        private TextView summaryTextView;
        private TextView confirmationLabel;
        private TextView confirmatioNumber;

        /// <summary>
        /// Custom toolbar shown only during checkout; in order-history mode it is taken out of
        /// _container.
        /// </summary>
        private CheckoutToolbar _toolbar;

        private RelativeLayout _container;
        private ScrollView _scrollView;
        private GridLayout _gridLayout;

        /// <summary>
        /// Both dividers are removed from the grid together with the recipient and gift rows in
        /// order-history mode.
        /// </summary>
        private View _divider1;
        private View _divider2;

        /// <summary>
        /// Must be assigned before OnCreateView runs, because SetStyle and OnViewCreated read
        /// IsOrderHistory from it.
        /// </summary>
        public string OrderId { get; set; }
        public int FacilityId { get; set; }
        /// <summary>
        /// A null, empty or whitespace-only id such as "  " yields false, so the screen behaves as
        /// a fresh checkout confirmation.
        /// </summary>
        public bool IsOrderHistory => !string.IsNullOrWhiteSpace(OrderId);

        private GiftCertificateConfirmationViewModel _viewModel;

        public IFeatureService FeatureService => Locator.Get<IFeatureService>();

        public GiftCertificatesConfirmationFragment()
        {
            // The view model is created at construction, so all five services must already be
            // registered with the locator when the fragment is instantiated; passing this lets the
            // view model report back through the view-manager methods.
            _viewModel = new GiftCertificateConfirmationViewModel(this, Locator.Get<IAuthenticationService>(), Locator.Get<GiftCertificateCheckoutManager>(), Locator.Get<IGiftCertificatesStoreService>(), Locator.Get<IOnlineStoreOrderService>());
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Inflated with attachToRoot false because the fragment returns the view and the host
            // attaches it.
            View view = inflater.Inflate(Resource.Layout.fragment_gift_certificates_checkout_confirmation_layout, container, false);

            courseNameTextView = view.FindViewById<TextView>(Resource.Id.checkout_course);
            courseAddressTextView = view.FindViewById<TextView>(Resource.Id.checkout_course_address);

            giftCardNameTextView = view.FindViewById<TextView>(Resource.Id.gift_card_name);

            priceTextView = view.FindViewById<TextView>(Resource.Id.price_title);
            priceValue = view.FindViewById<TextView>(Resource.Id.price_value);

            recipientNameLabelTextView = view.FindViewById<TextView>(Resource.Id.recipient_name_label);
            recipientNameTextView = view.FindViewById<TextView>(Resource.Id.recipient_name);

            recipientEmailLabelTextView = view.FindViewById<TextView>(Resource.Id.recipient_email_label);
            recipientEmailTextView = view.FindViewById<TextView>(Resource.Id.recipient_email);

            dateLabelTextView = view.FindViewById<TextView>(Resource.Id.gift_certificates_delivery_date_title);
            dateValueTextView = view.FindViewById<TextView>(Resource.Id.gift_certificates_delivery_date_value);

            giftMessageLabelTextView = view.FindViewById<TextView>(Resource.Id.gift_certificates_gift_message_label);
            messageTextView = view.FindViewById<TextView>(Resource.Id.gift_certificates_message_value);

            paymentInfoLabelTextView = view.FindViewById<TextView>(Resource.Id.payment_info_title);
            paymentInfoValueTextView = view.FindViewById<TextView>(Resource.Id.payment_info_value);

            subtotalTitleTextView = view.FindViewById<TextView>(Resource.Id.subtotal_title);
            subtotalValueTextView = view.FindViewById<TextView>(Resource.Id.subtotal_value);

            convenienceFeeLabelTextView = view.FindViewById<TextView>(Resource.Id.convenience_fee_title);
            convenienceFeeValueTextView = view.FindViewById<TextView>(Resource.Id.convenience_fee_value);

            estimatedTaxesLabelTextView = view.FindViewById<TextView>(Resource.Id.estimated_taxes_title);
            estimatedTaxesValueTextView = view.FindViewById<TextView>(Resource.Id.estimated_taxes_value);

            grandTotalLabelTextView = view.FindViewById<TextView>(Resource.Id.grand_total_title);
            grandTotalValueTextView = view.FindViewById<TextView>(Resource.Id.grand_total_value);

            dueAtCourseLabelTextView = view.FindViewById<TextView>(Resource.Id.due_at_course_title);
            dueAtCourseValueTextView = view.FindViewById<TextView>(Resource.Id.due_at_course_value);

            paidLabelTextView = view.FindViewById<TextView>(Resource.Id.paid_title);
            paidValueTextView = view.FindViewById<TextView>(Resource.Id.paid_value);

            policyTextView = view.FindViewById<TextView>(Resource.Id.policies);

            summaryTextView = view.FindViewById<TextView>(Resource.Id.summary_title);

            confirmationLabel = view.FindViewById<TextView>(Resource.Id.confirmation_label);
            confirmatioNumber = view.FindViewById<TextView>(Resource.Id.confirmation_number);

            _toolbar = view.FindViewById<CheckoutToolbar>(Resource.Id.fragment_gift_certificates_checkout_toolbar);
            _container = view.FindViewById<RelativeLayout>(Resource.Id.fragment_gift_certificates_checkout_details_container);
            _scrollView = view.FindViewById<ScrollView>(Resource.Id.content_scroll_view);
            _gridLayout = view.FindViewById<GridLayout>(Resource.Id.details_grid_layout);

            _divider1 = view.FindViewById<View>(Resource.Id.divider1);
            _divider2 = view.FindViewById<View>(Resource.Id.divider2);

            // Styling runs only after every lookup, because in history mode it detaches several of
            // these views; the fields keep their references, so SetData can still write to them
            // without failing.
            SetStyle();

            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            // Loading starts here rather than in the constructor so that any callback touching the
            // views finds the fields already assigned.
            if (IsOrderHistory)
            {
                // With an order id, the order is fetched for that id and facility.
                _viewModel.Load(OrderId, FacilityId);
            }
            else
            {
                // Without an order id, the view model is initialized with no arguments.
                _viewModel.Initialize();
            }

            base.OnViewCreated(view, savedInstanceState);
        }

        /// <summary>
        /// The title is set on every resume, so it is restored whenever the screen comes back to
        /// the foreground.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();

            // History mode expects the GiftCertificatesConfirmationActivity host, while checkout
            // mode only needs a BaseActivity.
            if (IsOrderHistory)
            {
                (Activity as GiftCertificatesConfirmationActivity)
               .SetScreenTitle(CourseAppsResources.GiftCertificateOrderDetailsTitle);
            }
            else
            {
                (Activity as BaseActivity)
                  .SetScreenTitle(CourseAppsResources.OnlineStoreConfirmationHeader);
            }
        }

        /// <summary>
        /// Routed through RunOnUiThread because this callback may arrive off the main thread, and
        /// starting an activity from there is not allowed.
        /// </summary>
        public void OnNotAuthenticated()
        {
            RunOnUiThread(() =>
            {
                Intent intent = new Intent(Activity, typeof(LoginActivity));
                StartActivityForResult(intent, LOGIN_REQUEST_CODE);
            });
        }

        /// <summary>
        /// Returns early when the layout has no toolbar; otherwise it clears the toolbar, sets the
        /// confirmation title and adds a close button on the left.
        /// </summary>
        private void SetupCustomToolbarIfInPopupMode()
        {
            if (_toolbar == null) return;

            _toolbar.ResetToolbar();
            _toolbar.Title = CourseAppsResources.OnlineStoreConfirmationHeader;
            _toolbar.SetLeftTextButton(CourseAppsResources.OnlineStoreCloseButton, () => CloseDialog());
        }

        /// <summary>
        /// Closing starts MainActivity rather than finishing the current activity.
        /// </summary>
        private void CloseDialog()
        {
            Intent intent = new Intent(Context, typeof(MainActivity));
            StartActivity(intent);
        }

        /// <summary>
        /// Copies view-model data into the views. PurchaseSummary values use null propagation, so a
        /// missing summary leaves those rows blank, but OrderConfirmation and PaymentSummary are
        /// dereferenced directly and must be non-null by the time this runs.
        /// </summary>
        private void SetData()
        {
            courseNameTextView.Text = _viewModel.OrderConfirmation.CourseName;
            courseAddressTextView.Text = _viewModel.OrderConfirmation.FacilityAddress;

            giftCardNameTextView.Text = CourseAppsResources.GiftCertificateDetails;

            priceTextView.Text = CourseAppsResources.GiftCertificatePriceTitle;
            priceValue.Text = _viewModel.PurchaseSummary?.PriceText;

            recipientNameLabelTextView.Text = CourseAppsResources.GiftCertificateDeliveryDetailsRecipientName;
            recipientNameTextView.Text = _viewModel.PurchaseSummary?.RecipientName;

            recipientEmailLabelTextView.Text = CourseAppsResources.GiftCertificateDeliveryDetailsRecipientEmail;
            recipientEmailTextView.Text = _viewModel.PurchaseSummary?.RecipientEmail;

            dateLabelTextView.Text = CourseAppsResources.GiftCertificateDeliveryDateTitle;
            dateValueTextView.Text = _viewModel.PurchaseSummary?.DeliveryDateText;

            giftMessageLabelTextView.Text = CourseAppsResources.GiftCertificateMessageLabel;
            messageTextView.Text = _viewModel.PurchaseSummary?.GiftMessage;

            paymentInfoLabelTextView.Text = CourseAppsResources.OnlineStorePaymentSectionHeader;
            paymentInfoValueTextView.Text = _viewModel.PaymentSummary.CreditCard;

            summaryTextView.Text = CourseAppsResources.GiftCertificateCheckoutInvoiceHeader;

            subtotalTitleTextView.Text = CourseAppsResources.OnlineStorePaymentSubtotalHeader;
            subtotalValueTextView.Text = _viewModel.PaymentSummary.SubtotalText;

            convenienceFeeLabelTextView.Text = CourseAppsResources.OnlineStorePaymentConvenienceFeeHeader;
            convenienceFeeValueTextView.Text = _viewModel.PaymentSummary.ConvenienceFeeText;

            estimatedTaxesLabelTextView.Text = CourseAppsResources.GiftCertificateCheckoutTaxesLabel;
            estimatedTaxesValueTextView.Text = _viewModel.PaymentSummary.EstimatedTaxesText;

            grandTotalLabelTextView.Text = CourseAppsResources.OnlineStorePaymentGrandTotalHeader;
            grandTotalValueTextView.Text = _viewModel.PaymentSummary.GrandTotalText;

            dueAtCourseLabelTextView.Text = CourseAppsResources.OnlineStorePaymentDueAtCourseHeader;
            dueAtCourseValueTextView.Text = _viewModel.PaymentSummary.DueAtCourseText;

            paidLabelTextView.Text = CourseAppsResources.OnlineStorePaymentPaidHeader;
            paidValueTextView.Text = _viewModel.PaymentSummary.PaidText;

            confirmationLabel.Text = CourseAppsResources.OnlineStoreOrderConfirmationTitle;
            // The order number is inserted into the placeholder of the localized format string.
            confirmatioNumber.Text = string.Format(CourseAppsResources.OnlineStoreOrderNumber, _viewModel.OrderConfirmation.OrderNumber);

            // Runs last, after the text fields, and needs the view model's policy list to be
            // filled.
            SetPoliciesAgreementUi();
        }

        /// <summary>
        /// Views may only be changed on the main thread, so filling them is marshalled there.
        /// </summary>
        public void OnInitialized()
        {
            RunOnUiThread(() =>
            {
                SetData();
            });
        }

        private void OnPolicyUrlClicked(Policy policy)
        {
            // string.Equals compares ordinally, so only an exact match with the
            // terms-and-conditions URL shows the policy text in an in-app HTML dialog; any other
            // policy opens its URL in the inner web view.
            if (string.Equals(policy.Url, _viewModel.TermsAndConditionsUrl))
                CheckoutModuleDialogUtil.ExtendPresentHtmlDialog(this, policy.Title, policy.Text);
            else
                UrlUtil.OpenInnerWebView(Activity as BaseActivity, policy.Url, policy.Title);
        }

        /// <summary>
        /// In checkout mode the activity's action bar is hidden in favour of the custom toolbar; in
        /// history mode the toolbar and the recipient, delivery and gift rows are removed, leaving
        /// course, payment and confirmation details.
        /// </summary>
        private void SetStyle()
        {
            TextViewStyles.SetPrimaryStyleNoButtons(confirmatioNumber);

            if (!IsOrderHistory)
            {
                ((BaseActivity)Activity).SupportActionBar.Hide();

                SetupCustomToolbarIfInPopupMode();
            }
            else
            {
                _container.RemoveView(_toolbar);

                // Each of these views is detached from the grid; the fields still refer to them,
                // so later text assignments go to views that are no longer on screen.
                View[] viewsToRemove = new View[] { priceTextView, priceValue, recipientNameTextView, recipientNameLabelTextView, recipientEmailLabelTextView, recipientEmailTextView, dateLabelTextView, dateValueTextView, giftMessageLabelTextView, messageTextView, giftCardNameTextView, _divider1, _divider2 };

                foreach (View view in viewsToRemove)
                    _gridLayout.RemoveView(view);

                // Resets all four scroll view margins to zero once the toolbar is gone.
                _scrollView.SetMargins(0, 0, 0, 0);
            }
        }

        /// <summary>
        /// Runs the action at once when the current thread's looper is the main looper; otherwise
        /// it posts through the activity, and if the fragment has no activity the action is dropped
        /// without running.
        /// </summary>
        private void RunOnUiThread(Action action)
        {
            if (Looper.MyLooper() == Looper.MainLooper)
            {
                action.Invoke();
            }
            else
            {
                Activity?.RunOnUiThread(action);
            }
        }

        private void SetPoliciesAgreementUi()
        {
            // Expects at least three policies in a fixed order: terms and conditions, privacy,
            // then cancellation; a shorter list throws an index out-of-range exception here.
            Policy termsAndConditions = _viewModel.Policies[0];
            Policy privacyPolicy = _viewModel.Policies[1];
            Policy cancellationPolicy = _viewModel.Policies[2];

            // Each span captures its own policy, so a tap passes the whole policy, not just the
            // URL, on to OnPolicyUrlClicked.
            var termsAndConditionsHyperlink = new HyperlinkAttributeSpan(termsAndConditions.Url, (url) => OnPolicyUrlClicked(termsAndConditions));
            var privacyPolicyHyperlink = new HyperlinkAttributeSpan(privacyPolicy.Url, (url) => OnPolicyUrlClicked(privacyPolicy));
            var cancellationHyperlink = new HyperlinkAttributeSpan(cancellationPolicy.Url, (url) => OnPolicyUrlClicked(cancellationPolicy));

            // Joins the titles into one sentence, for example "Terms, Privacy, and Refunds"; each
            // hyperlink is then placed over its title's text inside that string.
            var spannableString = new Android.Text.SpannableString(termsAndConditions.Title + ", " + privacyPolicy.Title + ", and " + cancellationPolicy.Title);
            SpannableStringUtil.TrySetSpan(spannableString, termsAndConditionsHyperlink, termsAndConditions.Title);
            SpannableStringUtil.TrySetSpan(spannableString, privacyPolicyHyperlink, privacyPolicy.Title);
            SpannableStringUtil.TrySetSpan(spannableString, cancellationHyperlink, cancellationPolicy.Title);

            // LinkMovementMethod is needed so that taps on the spans reach their click handlers;
            // without it the text would show but never respond.
            policyTextView.LinksClickable = true;
            policyTextView.SetLinkTextColor(DroidColors.Accent);
            policyTextView.MovementMethod = Android.Text.Method.LinkMovementMethod.Instance;
            policyTextView.TextFormatted = spannableString;
        }
    }
}
