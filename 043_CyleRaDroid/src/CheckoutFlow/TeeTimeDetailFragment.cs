/*
 * Shows a tee time's details inside the checkout flow and keeps the screen in step with the latest
 * invoice. OnCreate takes the passed detail data, or starts a new checkout from the parceled data
 * when none was passed. Group-size changes, cleared partners and partner rate lookups re-query the
 * invoice, and each invoice result runs OnUiThreadUpdateUi to refresh the adapter, partners,
 * policies, loading state and continue button. Login goes through LoginActivity and
 * OnActivityResult, and the chosen authenticate action is then triggered at most once per login.
 * Continuing builds checkout data from the parcel and the display invoice and opens a bottom sheet
 * dialog.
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
using AndroidX.SwipeRefreshLayout.Widget;
using CyleRa.Business;
using CyleRa.Business.CheckoutFlow;
using CyleRa.Business.PartnerBooking;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Business.Util;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Views;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Model;
using CyleRa.Checkout.Droid;
using CyleRa.Checkout.Droid.TeeTimeDetailView;
using CyleRa.Checkout.Droid.Util;

namespace CyleRa.Droid.CheckoutFlow
{
    /// <summary>
    /// Subclass of TeeTimeDetailUiFragment that supplies the manager, adapter, dialogs, login
    /// handling and partner features through the base class's overridable hooks.
    /// </summary>
    public class TeeTimeDetailFragment : TeeTimeDetailUiFragment {
        public static TeeTimeDetailFragment NewInstance() {
            return new TeeTimeDetailFragment();
        }
        private Button primaryAction;
        private SwipeRefreshLayout swipeRefresh;
        private bool _isGuestRateActive;
        private int? _guestRate;
        public override void OnCreate(Bundle savedInstanceState) {
            var passedTeeTimeDetailData = TeeTimeCheckoutFlowUtil.GetTeeTimeDetailDataOrNull("teeTimeDetail");

            // if we don't have the data, consider this a deep link.
            // start new checkout, re-triggering again with correct context.
            if (passedTeeTimeDetailData == null) {
                var data = ParceledCheckoutData;
                TeeTimeCheckoutFlowUtil.StartNewCheckout(data.FacilityId, data.TeeTimeRateId, data.PlayerCount);
            }
            
            _isGuestRateActive = passedTeeTimeDetailData?.IsGuestRateActive ?? false;
            _guestRate = passedTeeTimeDetailData?.GuestRate;
            
            base.OnCreate(savedInstanceState);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState) {
            base.OnViewCreated(view, savedInstanceState);
            primaryAction = view.FindViewById<Button>(Resource.Id.primary_action);
            swipeRefresh = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipeRefresh);
            SetStyles();
        }

        public override void OnStart() {
            base.OnStart();
            
            // Any final checkout state is cleared on every start, before the screen view is
            // reported.
            if (CheckoutData.FinalCheckoutState != null) {
                CheckoutData.FinalCheckoutState = null;
            }
            
            OnViewVisible();
        }
        
        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            // Only results for LoginRequestCode are handled here. The result code is not checked,
            // so the account manager and the returned extras decide the outcome.
            if (requestCode == LoginRequestCode)
                ProcessAuthenticatedResult(data);
            else
                base.OnActivityResult(requestCode, resultCode, data);
        }
        
        public override void OnResume() {
            base.OnResume();
            ContinueOnAuthenticated();
        }

        /// <summary>
        /// The flag shown comes from the manager's IsLoading at call time, not from the isLoading
        /// argument.
        /// </summary>
        protected override void OnUiThreadUpdateLoadingUi(bool isLoading) {
            var manager = GetTeeTimeDetailManager() as TeeTimeDetailManagerPlusLog;
            var flag = manager.IsLoading();
            UpdateLoadingUi(flag);
        }

        private void UpdateLoadingUi(bool flag) {
            swipeRefresh.Post(() => {
                swipeRefresh.Refreshing = flag;
                UIUtil.AnimateViewBlocker(Activity, this.View, Resource.Id.checkoutLoadingView, flag);
            });

            // The button is toggled at once, while the refresh indicator and view blocker change
            // is posted to the view's queue.
            GetContinueToCheckoutAction().Enabled = !flag;
        }

        protected override void OnUiThreadUpdateActionUi() {
            base.OnUiThreadUpdateActionUi();
            var manager = GetTeeTimeDetailManager() as TeeTimeDetailManagerPlusLog;
            var flag = manager.IsUserActionAllowed();
            // Continue is enabled only when the manager allows user action and an invoice is
            // present.
            GetContinueToCheckoutAction().Enabled = flag && Invoice != null;
        }

        protected override void SetEventListeners() {
            base.SetEventListeners();
            OnGolferCountChangeListener = (sender, args) => {
                int index = GetGolferCountSegmentGroupSelection();
                // Selecting segment index 1 drops any chosen partners before the group size is set
                // from the index and the invoice is queried again.
                if (index == 1)
                    ClearPlayerPartners();
                this.CheckoutData.SetGroupSize(index);
                TriggerQueryInvoice();
            };
        }
        
        /// <summary>
        /// Shared with the adapter and CheckoutData.GolfPartners on each refresh. It is null until
        /// a partner is added, and null again after ClearPlayerPartners.
        /// </summary>
        List<GolfPartner> playerPartners;
        
        private void ClearPlayerPartners() {
            playerPartners = null;
            this.CheckoutData.GolfPartners = null;
        }

        protected override void OnUiThreadOnQueryInvoiceResult(TeeTimeInvoice invoice) {
            var alternateInvoice = this.CheckoutData.GetAlternateDisplayInvoice();
            // The count includes players on the alternate invoice. For example, an invoice for 2
            // with an alternate for 1 gives 3, which is checked against GroupSizeLimit.
            var currentPlayerCount = invoice.PlayerCount + (alternateInvoice?.PlayerCount ?? 0);
            var maxPlayersAllowed = this.CheckoutData.GroupSizeLimit;
            UpdateValidPlayerOptionUi(currentPlayerCount, maxPlayersAllowed);
            
            OnUiThreadUpdateUi();
            AppAnalytics.LogCheckoutEvent(null);
        }

        private void SetStyles() {
            ButtonStyles.SetPrimaryStyle(primaryAction);
        }

        public override bool PresentAlternateTeeTimeOffer(TeeTimeInvoice alternateInvoice) {
            var offerId = alternateInvoice.TeeTimeOffer.OfferId;
            return base.PresentAlternateTeeTimeOffer(alternateInvoice);
        }
        
        protected override DialogFragment GetAlternateOfferDialog() => new AlternateOfferDialogFragment();

        protected override TeeTimeDetailManager GetTeeTimeDetailManager() => Locator.Get<TeeTimeDetailManager>();
        protected override Fragment NewTeeTimeCheckoutFragment() => new TeeTimeCheckoutFragment();

        protected override void ShareTeeTime() {
            base.ShareTeeTime();
        }

        protected override void OnUiThreadUpdateUi() {
            // The cast assumes MakeViewAdapter built the adapter, because it always returns this
            // subtype.
            var viewAdapter = (TeeTimeDetailViewCourseAppAdapterAnimate) this.viewAdapter;
            BaseCheckoutModuleActivity.SetScreenTitle(this, GetTeeTimeDetailManager().ScreenTitle);
            UpdateAlternateTeeTimeUi();
            DetailScreenUtil.SetData(viewAdapter, CheckoutData);
            
            // The partner list is adjusted against the current player count first, then the same
            // list reference goes to both the adapter and CheckoutData.
            PlayerPartnerUtil.UpdatePlayerPartners(playerPartners, this.CheckoutData.PlayerCount);
            viewAdapter.PlayerPartners = playerPartners;
            CheckoutData.GolfPartners = playerPartners;

            TeeTimeDetailScreenUtil.CorrectTotalPrice(viewAdapter, this);
            
            var displayInvoice = CheckoutData.GetDisplayInvoice();
            if (displayInvoice != null)
            {
                // If there is no "TEE_TIME_NOTES" entry, IndexOf returns -1 and the terms go in at
                // position 0. DetailScreenUtil.SetData above gives each refresh a new policy list,
                // so the terms stand there once.
                var index = viewAdapter.Policies.IndexOf(viewAdapter.Policies.FirstOrDefault(x => x.Key == "TEE_TIME_NOTES"));
                viewAdapter.Policies.Insert(index + 1, new PolicyItem {Key = "COURSE_TERMS_AND_CONDITIONS", Details = displayInvoice.TermsAndConditions});
                // Whatever the invoice supplied, the tee time policy text is replaced with the
                // fixed constant when that entry exists.
                var teeTimePolicy = viewAdapter.Policies.FirstOrDefault(x => x.Key == "TEE_TIME_POLICY");
                if (teeTimePolicy != null) teeTimePolicy.Details = CyleRaApiConstant.TeeTimePolicy;
            }

            // Adapter refresh comes after all policy and partner edits, so the list shows them
            // together. Loading and action state are refreshed last.
            RefreshViewAdapterSafely();
            UpdateLoadingUi();
            UpdateActionUi();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            // The adapter is filled as soon as the base creates the view, before any invoice
            // result arrives.
            DetailScreenUtil.SetData(viewAdapter, CheckoutData);
            return view;
        }

        protected override TeeTimeDetailViewAdapter MakeViewAdapter() {
            var adapter = new TeeTimeDetailViewCourseAppAdapterAnimate(this, Activity);
            
            // Partner add, search and clear events from the adapter are routed to the handlers
            // below.
            adapter.OnPlayerPartnerAddedEvent += OnPlayerPartnerAdded;
            adapter.OnPlayerPartnerSearchEvent += OnPlayerPartnerSearch;
            adapter.OnPlayerPartnerClearedEvent += OnPlayerPartnerCleared;
            
            return adapter;
        }

        private void OnPlayerPartnerAdded(object sender, EventArgs eventArgs) {
            // Adding a partner starts a new empty list. The refresh then passes it to
            // UpdatePlayerPartners with the current player count.
            playerPartners = new List<GolfPartner>();
            OnUiThreadUpdateUi();
        }

        private void OnPlayerPartnerCleared(object sender, EventArgs eventArgs) {
            TriggerQueryInvoice();
        }

        private void OnPlayerPartnerSearch(object sender, PlayerPartnerEventArgs eventArgs) {
            var emailFilters = PlayerPartnerUtil.GetPlayerPartnersEmailFilters(eventArgs.PlayerPartner, CheckoutData);
            // When the search finishes, its callback looks up the rate for the chosen partner and
            // then re-queries the invoice.
            var fragment = PlayerPartnerSearchFragment.NewInstance(CheckoutData.FacilityId, eventArgs.PlayerPartner, emailFilters, () => CalculateRateForNewPartner(eventArgs.PlayerPartner));
            var action = BaseTeeTimeCheckoutFlowActivity.CheckoutFlowFragmentContainerId;
            var fragmentManager = Activity.SupportFragmentManager;
            var transaction = fragmentManager.BeginTransaction();
            transaction.Replace(action, fragment);
            transaction.SetTransition(FragmentTransaction.TransitFragmentFade);
            // On the back stack, so Back returns to this detail screen.
            transaction.AddToBackStack(null);
            transaction.Commit();
        }

        private void CalculateRateForNewPartner(GolfPartner partner) {
            // The rate lookup runs off the UI thread. Both UI updates are marshalled back, and the
            // invoice query only starts after the lookup is awaited. A failed lookup is shown as an
            // error, leaves the partner's rate unset and still ends in the invoice query.
            Task.Run(async () => {
                RunOnUiThread(() => UpdateLoadingUi(true));
                try {
                    await PlayerPartnerUtil.CalculateRateFor(partner, CheckoutData.FacilityId, CheckoutData.RateId, CheckoutData.AlternateRateId);
                } catch (Exception exception) {
                    OnException(exception);
                }
                RunOnUiThread(() => TriggerQueryInvoice());
            });
        }

        private void ProcessAuthenticatedResult(Intent data) {
            // A signed-in account takes priority. Guest contact details are read only when there
            // is no sign-in and the result carries data. With neither, nothing is triggered.
            if (Locator.Get<IAccountManager>().IsAuthenticated()) {
                TeeTimeDetailAuthenticateUtil.SetAuthenticated();
                TriggerAuthenticateCount();
            }
            else if (data != null) {
                var guestEmail = data.GetStringExtra("GuestEmailKey");
                var guestPhone = data.GetStringExtra("GuestPhoneKey");
                TeeTimeDetailAuthenticateUtil.SetGuestAuthenticated(guestEmail, guestPhone);
                TriggerAuthenticateCount();
            }
        }

        /// <summary>
        /// Ties the LoginActivity result to OnActivityResult.
        /// </summary>
        private const int LoginRequestCode = 423;
        
        protected override void OnUiThreadPresentLogin() {
            // Resetting the counter lets exactly one successful authenticate trigger follow this
            // login.
            authenticateSelectTriggerCount = 0;
            TeeTimeDetailAuthenticateUtil.SetInAuthentication();
            var intent = new Intent(Activity, typeof(LoginActivity));
            // Tells the login screen whether guest checkout is enabled in the app config.
            intent.PutExtra("GuestModeKey", AppConfigService.Configs.Checkout.IsGuestCheckoutEnabled);
            this.StartActivityForResult(intent, LoginRequestCode);
        }

        private void ContinueOnAuthenticated() {
            // Runs on every resume, but continues only when TakeIsAuthenticating returns true. A
            // DoNothing selection triggers nothing.
            if (!TeeTimeDetailAuthenticateUtil.TakeIsAuthenticating()) return;
            if (CheckoutData.AuthenticateSelection != AuthenticateSelection.DoNothing)
                TriggerAuthenticateCount();
        }

        private int authenticateSelectTriggerCount = 0;
        private void TriggerAuthenticateCount() {
            // The counter rises only when TriggerOnAuthenticateSelect returns true. For example,
            // if the first call returns false, the count stays 0 and a later resume retries. After
            // a true result the count is 1 and later calls do nothing until OnUiThreadPresentLogin
            // resets it.
            if (authenticateSelectTriggerCount == 0 && TriggerOnAuthenticateSelect(this.CheckoutData.AuthenticateSelection)) {
                authenticateSelectTriggerCount++;
                TeeTimeDetailAuthenticateUtil.TakeIsAuthenticating();
            }
        }

        public override bool UserVisibleHint {
            get => base.UserVisibleHint;
            set {
                base.UserVisibleHint = value;
                // Reports the screen view when the fragment becomes visible. OnStart also reports
                // it.
                if (UserVisibleHint) {
                    OnViewVisible();
                }
            }
        }

        protected virtual void OnViewVisible() {
            AppAnalytics.ReportTeeTimeDetailsScreen();
        }

        protected override void ShowCheckoutFlowFragment(Fragment fragment) {
            // Guest rate values come from the flags captured in OnCreate, since
            // ParceledCheckoutData alone is used for the other fields.
            var intentData = new TeeTimeCheckoutDataParcelableCourseApp {
                FacilityId = ParceledCheckoutData.FacilityId,
                PlayerCount = ParceledCheckoutData.PlayerCount,
                TeeTimeRateId = ParceledCheckoutData.TeeTimeRateId,
                IsGuestRateActive = _isGuestRateActive,
                GuestRate = _guestRate
            };
                        
            var defaultInvoice =  CheckoutData.GetDisplayInvoice();
            // The rate ID from the parcel is replaced by the one on the current display invoice.
            intentData.TeeTimeRateId = defaultInvoice.TeeTimeRateID;
            intentData.GuestEmailAddress = CheckoutData.GuestEmailAddress;
            intentData.GuestPhoneNumber = CheckoutData.GuestPhoneNumber;

            // The player count is taken from the current selection only when the group-size
            // control exists. Otherwise the parceled count is kept.
            if (viewAdapter?.GolferCountSegmentGroup != null) {
                intentData.PlayerCount = GetPlayerCount();
            }
            // The checkout data is written into this fragment's Arguments, which are then handed
            // to the given fragment when present.
            BaseTeeTimeCheckoutFlowActivity.PutCheckoutData(Arguments, intentData);

            if (Arguments != null) 
                fragment.Arguments = Arguments;

            var fragmentManager = ChildFragmentManager;
            //show dialogfragment upon existing activity;
            var newFragment = TeeTimeBottomSheetDialogFragment.newInstance("Some Title");
            // The dialog is hosted by the child fragment manager, so it is shown over this
            // fragment within the current activity.
            newFragment.Show(fragmentManager, "fragment_checkout_container");
        }

    }
}
