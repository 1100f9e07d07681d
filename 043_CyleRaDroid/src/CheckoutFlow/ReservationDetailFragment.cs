/*
 * Course-app reservation detail screen built on the base detail fragment. It wires a course-app
 * adapter's key-action, policy and delayed-payment events to handlers and reports analytics when
 * the screen becomes visible. It also opens the cancellation, modify, review, VIP and login
 * screens. After each base UI update it splices the course terms into the adapter's policy list.
 * The pay-and-check-in path loads booking info into a field, then either goes straight to payment
 * for one remaining player or shows a golfer-count picker whose callback takes slots from that
 * same field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using CyleRa.Business.Services.SmartPlay;
using CyleRa.Checkout.Droid;
using CyleRa.Checkout.Droid.ReservationHistory;
using CyleRa.Checkout.Droid.Util;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Manager;
using CyleRa.Checkout.Service.Util;
using CyleRa.Droid.Reviews;
using CyleRa.Droid.SmartPlay.CheckIn;
using CyleRa.Droid.SmartPlay.PayAndCheckIn;
using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.TeetimesResult.Providers;
using CyleRa.Model;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.Services.CheckIn;

namespace CyleRa.Droid.CheckoutFlow
{
    public class ReservationDetailFragment : BaseReservationDetailFragment
    {
        public const int LoginViewResultCode = 206;
        /// <summary>
        /// Filled by ShowPayCheckInAsync and read by GolferCountSelectionAction, so the slot
        /// selection only works after that load has completed.
        /// </summary>
        protected Cylera.Smart.Play.Model.Data.ReservationBookingInfo bookingInfo;
        /// <summary>
        /// Passed to the policy web-view dialog built in ShowTeeTimePolicyAgreement.
        /// </summary>
        protected static int AcceptAgreementsDialogCode = 205;
        /// <summary>
        /// Per-instance flag; it starts false and is set true once the login screen has been
        /// opened.
        /// </summary>
        protected bool HasPromptedLogin = false;

        public static ReservationDetailFragment NewInstance(long reservationId, bool isSanitizedReservation, bool triggerPayCheckIn = false)
        {
            var frag = new ReservationDetailFragment();
            // Each ReservationDetailBundle.Put call returns the bundle it wrote to, so the id, the
            // sanitized flag and the pay-check-in trigger are chained onto one new Bundle.
            frag.Arguments = ReservationDetailBundle.PutTriggerPayCheckIn(ReservationDetailBundle.PutIsSanitizedReservation(ReservationDetailBundle.PutReservationId(new Bundle(), reservationId), isSanitizedReservation), triggerPayCheckIn);
            return frag;
        }

        protected override int FragmentContainerId => ReservationDetailActivity.FragmentContainerId;

        protected override ReservationHistoryManager GetReservationHistoryManager() => Business.Locator.Get<ReservationHistoryManager>();

        public override void OnStart()
        {
            base.OnStart();
            // The screen is logged on every start, and the UserVisibleHint setter logs it again
            // whenever the hint becomes true.
            OnViewVisible();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            RecyclerView recyclerView = view.FindViewById<RecyclerView>(Resource.Id.reservationDetailRecyclerView);

            // True unless viewAdapter already holds the course-app type. When false, the old
            // handlers are detached first so that re-attaching them below does not fire each
            // handler twice per event.
            var isNewViewAdapter = !(viewAdapter is CourseAppReservationHistoryDetailViewAdapter);

            // Remove the previous events/listeners.
            if (!isNewViewAdapter)
            {
                viewAdapter.OnKeyActionEvent -= OnKeyActionListener;
                viewAdapter.ShowPolicyEvent -= ShowPolicyListener;
                viewAdapter.ShowDelayedPaymentDetailsEvent -= ShowDelayedPaymentDetailsListener;
            }

            // A new adapter is built only when needed; otherwise the adapter on this recycler view
            // is cast and reused, and as yields null for any other type.
            viewAdapter = isNewViewAdapter ? new CourseAppReservationHistoryDetailViewAdapter(Activity, this) : (recyclerView.GetAdapter() as CourseAppReservationHistoryDetailViewAdapter);

            // Attach the events/listeners.
            viewAdapter.OnKeyActionEvent += OnKeyActionListener;
            viewAdapter.ShowPolicyEvent += ShowPolicyListener;
            viewAdapter.ShowDelayedPaymentDetailsEvent += ShowDelayedPaymentDetailsListener;

            recyclerView.SetAdapter(viewAdapter);

            return view;
        }

        protected override void StartCancellationProcess() =>
            Checkout.Droid.ReservationHistory.CancellationWorkflow.CancellationWorkflowActivity.Show(Context, ReservationId);

        protected override void StartModifyProcess()
        {
            const string tag = "modifyReservation";
            // The tag lookup keeps repeated taps from opening a second modify dialog while one is
            // already shown.
            if (FragmentManager.FindFragmentByTag(tag) != null) return;

            // The invoice's current player count becomes the dialog's stored initial number of
            // players.
            var playerCount = ReservationDetail.Invoice.PlayerCount;
            var frag = ModifyReservationCourseAppFragment.NewInstance(playerCount);
            frag.SetTargetFragment(this, 0);
            frag.Show(FragmentManager, tag);
        }

        protected override void SetInviteToPlayView() => inviteToPlayFragment = null;

        public override bool UserVisibleHint
        {
            get => base.UserVisibleHint;
            set
            {
                base.UserVisibleHint = value;
                // The property is read back after the base setter, so analytics follows whatever
                // value the base stored.
                if (UserVisibleHint)
                {
                    OnViewVisible();
                }
            }
        }

        protected virtual void OnViewVisible()
        {
            Business.AppAnalytics.ReportReservationDetailsScreen();
        }

        /// <summary>
        /// On the second unauthenticated callback the user goes back and the login screen is not
        /// shown again.
        /// </summary>
        public override void OnNotAuthenticated()
        {
            // If we have already prompted the user about logging in, send them back to the previous screen. 
            if (HasPromptedLogin)
            {
                OnBack();
                return;
            }

            // Show the login screen if we have not prompted the user to log in.
            HasPromptedLogin = true;
            LoginActivity.Show(Context);

            // The host is finished after opening login only when it is a
            // ReservationDetailActivity.
            if (Activity is ReservationDetailActivity)
            {
                Activity.Finish();
            }
        }

        protected override void OpenVipPurchase()
        {
            StartActivity(new Intent(Activity, typeof(CyleRa.Droid.CyleRaVIP.VipCheckoutActivity)));
        }

        protected override void WriteCourseReview()
        {
            // A null ReservationDetail gives facility id 0, which skips the review screen below.
            var facilityId = ReservationDetail?.Facility.ID ?? 0;
            var reviewId = ReservationDetail?.Facility?.RatingSummary?.Value?.ProductReviewID;
            var teeTimeDateTime = ReservationDetail?.Invoice.Time;

            if (facilityId != 0)
            {
                WriteReviewServiceInfo writeReviewServiceInfo = new WriteReviewServiceInfo
                {
                    FacilityId = facilityId,
                    ReviewId = reviewId.HasValue ? (long?)reviewId : null,
                    Date = teeTimeDateTime,
                    VerifiedPurchaser = true
                };

                WriteReviewActivity.Show(Context, writeReviewServiceInfo);
            }
        }

        protected override Fragment NewInviteToPlayFragment(Checkout.Model.Reservation.ReservationConfirmationDetail reservationConfirmation) =>
            Social.Friends.FriendStatusIncludeFragment.NewInstance(reservationConfirmation.ReservationID, false);

        protected void AddTermsAndConditions()
        {
            // The guard needs a policy list, non-empty invoice terms and no terms item already
            // present, so repeated UI updates never add a second copy.
            if (viewAdapter?.Policies != null
                && !string.IsNullOrEmpty(ReservationDetail?.Invoice?.TermsAndConditions)
                && !viewAdapter.Policies.Any(o => o.Key == "COURSE_TERMS_AND_CONDITIONS"))
            {
                // The terms go directly after the TEE_TIME_NOTES item; for example, notes at index
                // 2 put the terms at index 3.
                int indexOfResService = viewAdapter.Policies.IndexOf(viewAdapter.Policies.FirstOrDefault(x => x.Key == "TEE_TIME_NOTES"));
                viewAdapter.Policies.Insert(indexOfResService + 1, new PolicyItem() { Key = "COURSE_TERMS_AND_CONDITIONS", Details = ReservationDetail.Invoice.TermsAndConditions });
                var teeTimePolicy = viewAdapter.Policies.FirstOrDefault(x => x.Key == "TEE_TIME_POLICY");
                // In the same pass, the tee time policy text is replaced with the fixed
                // CyleRaApiConstant value.
                if (teeTimePolicy != null) teeTimePolicy.Details = CyleRaApiConstant.TeeTimePolicy;
            }
        }

        protected override void OnUiThreadUpdateUi()
        {
            base.OnUiThreadUpdateUi();
            // Runs after the base refresh, so the edit applies to the policy list the base just
            // produced.
            AddTermsAndConditions();
        }

        /// <summary>
        /// The task runs through a helper; the busy overlay is cleared inside the async method on
        /// each path it returns from normally, and by the helper if it throws.
        /// </summary>
        protected override void ShowPayCheckIn()
        {
            IsBusy(true);
            RunPayCheckInAsync();
        }

        /// <summary>
        /// An async void wrapper lets ShowPayCheckIn start the work without awaiting it. Any
        /// exception from the task is caught here, the busy overlay is cleared and an error dialog
        /// is shown.
        /// </summary>
        private async void RunPayCheckInAsync()
        {
            try
            {
                await ShowPayCheckInAsync();
            }
            catch (Exception ex)
            {
                IsBusy(false);
                ShowErrorDialog(ex);
            }
        }

        protected virtual async Task ShowPayCheckInAsync()
        {
            Business.AppAnalytics.LogReservationDetailSmartPlayCheckIn(Business.AppAnalytics.ReservationDetailSmartPlayCheckInStep.Initiated);
            var smartPlayReservationDetail = ReservationDetail.ToSmartPlayReservationModel();

            // For non-paid check in we just need to go to the check in screen
            if (GetReservationHistoryManager().IsNonPaidCheckIn)
            {
                // Non-paid check-in skips booking info and passes the converted SmartPlay model
                // straight to the check-in screen.
                CheckInActivity.ShowCheckIn(Activity, smartPlayReservationDetail);
            }
            else
            {
                var facilityId = (long)ReservationDetail.Facility.ID;
                ISmartPlayCheckInService _service = Business.Locator.Get<ISmartPlayCheckInService>();
                var reservationCheckInBookingInfoRequest = new BookingInfoRequest
                {
                    FacilityId = facilityId.ToString(),
                    ReservationId = ReservationId.ToString()
                };
                var reservationHistoryManager = GetReservationHistoryManager();
                // The booking info request needs the facility's vendor id. A blank id ends the
                // flow with a generic error and clears the busy overlay.
                string vendorId = await reservationHistoryManager.GetVendorIDAsync(facilityId);
                if (string.IsNullOrWhiteSpace(vendorId))
                {
                    ShowErrorAcknowledgeDialog("An unknown error occurred, please try again later.");
                    IsBusy(false);
                    return;
                }

                // Stored in the field so that GolferCountSelectionAction, whether called directly
                // or from the picker, can read the slots.
                bookingInfo = await _service.GetReservationBookingInfoAsync(reservationCheckInBookingInfoRequest, vendorId);


                // Counts the players not yet checked in. For example, 4 booked with 1 checked in
                // gives 3, which is passed to the picker; 4 booked with 3 checked in gives 1,
                // which goes straight to payment.
                var playerCount = bookingInfo.TotalNumberOfPlayers - bookingInfo.NumberOfPlayersCheckedIn;
                System.Console.WriteLine($"SMARTPLAY PlayerCount == {playerCount}");
                // Exactly one remaining player goes straight to payment with the one free slot, so
                // no picker is shown.
                if (playerCount == 1)
                {
                    GolferCountSelectionAction(1);
                }
                else
                {
                    var GolferCountSelectionFragment = new Cylera.Smart.Play.Droid.LandingPage.GolferCountSelectionFragment(GolferCountSelectionAction, Cylera.Smart.Play.ViewModels.Utils.CommonText.PayCheckInPlayerSelectionTitle, Cylera.Smart.Play.ViewModels.Utils.CommonText.LandingPageGolfersPayCheckingIn, playerCount);
                    GolferCountSelectionFragment.Show(FragmentManager, "GolferCountSelectionFragment");
                }
            }
            // Reached after either branch; when the picker is shown, the busy overlay is cleared
            // while the dialog waits for a choice.
            IsBusy(false);
        }

        protected virtual void GolferCountSelectionAction(int selectedGolferCount)
        {
            var slotsList = new List<Cylera.Smart.Play.Model.Data.Slot>();
            // Takes unchecked slots in list order, treating a null CheckedIn as not checked in,
            // and stops at the selected count. For example, slots [true, null, false, false] with
            // 2 selected give the second and third slots; fewer free slots give all of them.
            foreach(var slot in bookingInfo.Slots)
            {
                if (slot.CheckedIn == false || slot.CheckedIn == null)
                {
                    slotsList.Add(slot);
                    if (slotsList.Count == selectedGolferCount)
                    {
                        break;
                    }
                }
            }
            var smartPlayReservationDetail = ReservationDetail.ToSmartPlayReservationModel();
            PayAndCheckInActivity.ShowPayAndCheckIn(Activity, this.ReservationId, this.ReservationDetail.Facility.ID, slotsList, smartPlayReservationDetail);
        }

        protected override void OnUiThreadUpdateLoadingUi()
        {
            // The refresh spinner change is posted to the swipe view's queue. The overlay and the
            // course-app card actions follow IsLoading directly, so the actions are disabled while
            // loading.
            swipeRefresh.Post(() => swipeRefresh.Refreshing = IsLoading());
            bool loaderOverlayIsVisible = IsLoading();
            IsBusy(loaderOverlayIsVisible);

            // If we are viewing CheckoutDetails then enable/disable card action buttons. CourseApp: (remove/edit payment methods)
            if (viewAdapter is CourseAppReservationHistoryDetailViewAdapter courseAppAdapter)
            {
                courseAppAdapter.EnableActions = !loaderOverlayIsVisible;
            }
        }

        protected override void ShowPolicyListener(object sender, Checkout.Service.EventArguments.PolicyItemEventArgs args)
        {
            PolicyItem policyItem = args.PolicyItem;
            OnPolicyUrlClicked(policyItem.Details, policyItem.Key);
        }

        protected virtual void OnPolicyUrlClicked(string policyUrl, string title)
        {
            // Only a Details value equal to the cancellation policy URL opens the in-app HTML
            // agreement; every other policy opens in a web view titled with its key.
            if (string.Equals(policyUrl, TeeTimeCheckoutFlowResource.CancellationPolicyUrl))
            {
                ShowTeeTimePolicyAgreement();
            }
            else
            {
                OpenPolicyUrl(policyUrl, title);
            }
        }

        protected virtual void OpenPolicyUrl(string policyUrl, string title)
        {
            OpenUrlUtil.OpenInnerWebView(Context, policyUrl, title);
        }

        protected virtual void ShowTeeTimePolicyAgreement()
        {
            try
            {
                Checkout.Model.Invoice.TeeTimeInvoice teeTimeInvoice = ReservationDetail.Invoice;
                GolfRange golfRange = ReservationDetail.Facility.GolfRange;
                // The tee time policy text is replaced with the fixed constant before the HTML is
                // built, so the dialog shows that text.
                teeTimeInvoice.PolicyItems.FirstOrDefault(x => x.Key == "TEE_TIME_POLICY").Details = CyleRaApiConstant.TeeTimePolicy;
                string html = HtmlPolicyUtil.BuildHtmlPolicy(teeTimeInvoice, golfRange);

                // Shows the HTML in a dialog that targets this fragment. Any exception while
                // preparing it goes to ShowErrorDialog instead of propagating.
                var newFragment = WebViewDialogFragment.NewInstance("", html, AcceptAgreementsDialogCode, TeeTimeCheckoutFlowResource.Close, "", false);
                newFragment.SetTargetFragment(this, 0);
                newFragment.Show(FragmentManager, "acceptPolicyTag");
            }
            catch (Exception ex)
            {
                ShowErrorDialog(ex);
            }
        }
    }
}
