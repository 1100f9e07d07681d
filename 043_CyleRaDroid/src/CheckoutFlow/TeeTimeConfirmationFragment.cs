/*
 * Runs the tee time confirmation step that follows a completed checkout. Every read of
 * CheckoutData pulls fresh data from TeeTimeCheckoutFlowUtil under the "teeTimeConfirmation" key.
 * UpdateUi pushes that data into the course-app adapter and builds one row per booked player
 * group. On start and resume the course terms are added to the adapter's policies at most once.
 * The fragment also presents and cancels the ad overlay, reports the screen to analytics, and
 * configures the bottom sheet toolbar when hosted in one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.App;
using CyleRa.Business;
using CyleRa.Business.CheckoutFlow;
using CyleRa.Business.Features;
using CyleRa.Business.PartnerBooking;
using CyleRa.Business.QuickLinks;
using CyleRa.Business.Services;
using CyleRa.Business.Services.Features;
using CyleRa.Business.Util;
using CyleRa.Checkout.Droid.TeeTimeConfirmationView;
using CyleRa.Checkout.Droid.Util;
using CyleRa.Checkout.Droid;
using CyleRa.Mobile.Models.DataContracts;
using CyleRa.Checkout.Model.Order;
using CyleRa.CoursePlay.Droid.Util;
using Cylera.Mobile.Services.Common;
using CyleRa.Model;
using CyleRa.Mobile.AppStyle.Droid;
using Cylera.Mobile.Services.Authentication.Droid;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Util;
using CyleRa.Checkout.Service.Model;
using CyleRa.Droid.CheckoutFlow.Views;
using CyleRa.Droid.QuickLinks;
using FFImageLoading;

namespace CyleRa.Droid.CheckoutFlow
{
    public class TeeTimeConfirmationFragment : BaseTeeTimeConfirmationFragment
    {
        /// <summary>
        /// Resolved from Locator on every access.
        /// </summary>
        protected IAdOverlayPresenterService AdOverlayPresenterService => Locator.Get<IAdOverlayPresenterService>();
        public IFeatureService FeatureService => Locator.Get<IFeatureService>();
        /// <summary>
        /// Uses an as-cast, so it is null when the parent is not a
        /// TeeTimeBottomSheetDialogFragment, and CheckoutToolbar is then null as well.
        /// </summary>
        public new TeeTimeBottomSheetDialogFragment ParentDialogFragment => ParentFragment as TeeTimeBottomSheetDialogFragment;
        public CheckoutToolbar CheckoutToolbar => ParentDialogFragment?.Toolbar;
        /// <summary>
        /// Not cached; AddTermsAndConditions and the share handler copy it to a local before use.
        /// </summary>
        protected override Checkout.Service.Model.TeeTimeCheckoutData CheckoutData => TeeTimeCheckoutFlowUtil.GetTeeTimeCheckoutDataOrNull("teeTimeConfirmation");
        private Button primaryAction;
        protected override IAccountManager GetAccountManager() => Locator.Get<IAccountManager>();
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (CheckoutData != null)
            {
            }
        }
        public override void OnResume()
        {
            base.OnResume();
            // Repeated in OnStart; the existence check in AddTermsAndConditions keeps the terms
            // from being added twice.
            AddTermsAndConditions();
            AdOverlayPresenterService.PresentOverlayIfNeeded();
        }
        public override void OnStop()
        {
            base.OnStop();
            // Stops a pending overlay once the fragment is no longer visible.
            AdOverlayPresenterService.CancelOverlayPresentation();
        }
        protected override void OpenVipPurchase()
        {
            StartActivity(new Intent(Activity, typeof(CyleRaVIP.VipCheckoutActivity)));
        }
        protected override void OnPrimaryAction()
        {
            base.OnPrimaryAction();
            // Also reached through OnBack and the toolbar Close button, so each of these activates
            // the upsell.
            FeatureService.ActivateFeature(GnFeatureType.TeeTimeConfirmationUpsell);
        }
        protected override void EndCheckoutFlow()
        {
            base.EndCheckoutFlow();
        }
        /// <summary>
        /// Returns true so the caller treats back as handled after the primary action runs.
        /// </summary>
        public override bool OnBack()
        {
            OnPrimaryAction();
            return true;
        }
        public override void OnStart()
        {
            base.OnStart();
            AddTermsAndConditions();
            // Reported here and from the UserVisibleHint setter, so either path can log the
            // screen.
            OnViewVisible();
        }
        public override bool UserVisibleHint
        {
            get => base.UserVisibleHint;
            set
            {
                base.UserVisibleHint = value;
                // Logs only when the fragment becomes visible.
                if (base.UserVisibleHint)
                {
                    OnViewVisible();
                }
            }
        }
        protected virtual void OnViewVisible()
        {
            AppAnalytics.ReportConfirmationScreen();
        }
        protected override AndroidX.Fragment.App.Fragment NewInviteToPlayFragment(Checkout.Model.Reservation.ReservationConfirmation reservationConfirmation)
        {
            return Social.Friends.FriendStatusIncludeFragment.NewInstance(reservationConfirmation.ReservationID, false);
        }
        protected override TeeTimeConfirmationViewAdapter MakeViewAdapter()
        {
            // Must stay a CourseAppTeeTimeConfirmationViewAdapter, because UpdateUi casts to that
            // type.
            return new CourseAppTeeTimeConfirmationViewAdapter(Activity, null, null);
        }
        protected void AddTermsAndConditions()
        {
            var data = CheckoutData;
            var invoice = data?.GetDisplayInvoice();
            // Waits until there is both an adapter and a display invoice.
            if (viewAdapter != null && invoice != null)
            {
                // Policies is read directly from viewAdapter. A null list gives null from Any,
                // which is not equal to false, so the insert is skipped just as it is when the
                // terms already exist.
                if (viewAdapter.Policies?.Any(o => o.Key == "COURSE_TERMS_AND_CONDITIONS") == false)
                {
                    // The terms are placed after TEE_TIME_NOTES. Without that item the index is -1
                    // (for a list without null entries), so the terms are inserted first, at index
                    // 0.
                    var indexNotes = viewAdapter.Policies.IndexOf(viewAdapter.Policies.FirstOrDefault(x => x.Key == "TEE_TIME_NOTES"));
                    viewAdapter.Policies.Insert(indexNotes + 1, new PolicyItem()
                    {
                        Key = "COURSE_TERMS_AND_CONDITIONS",
                        Details = invoice.TermsAndConditions
                    });
                    // The policy text is overwritten only in the pass that inserts the terms.
                    var teeTimePolicy = viewAdapter.Policies.FirstOrDefault(x => x.Key == "TEE_TIME_POLICY");
                    if (teeTimePolicy != null) teeTimePolicy.Details = CyleRaApiConstant.TeeTimePolicy;
                }
            }
        }
        public override void OnViewCreated(Android.Views.View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // Must be assigned before SetStyles reads it.
            primaryAction = view.FindViewById<Button>(Resource.Id.tee_time_confirmation_primary_action_btn);
            SetupCustomToolbarIfInPopupMode();
            SetStyles();
        }
        protected override void UpdateUi()
        {
            base.UpdateUi();
            // The base update still runs when there is no checkout data; only the course-app
            // fields are skipped.
            if (CheckoutData == null) return;
            // May hold null entries for partners without a confirmation.
            var confirmations = CheckoutData?.PartnersCheckoutData?.Select(p => p.Confirmation?.TeeTimeResult)?.ToArray();
            ConfirmationScreenUtil.SetData(viewAdapter, CheckoutData, CheckoutData.Facility, CheckoutData.DisplayRateTags, CheckoutData.TeeTimeResult, CheckoutData.GuestTeeTimeResult, CheckoutData.AlternateTeeTimeResult, confirmations, ShowVip, CheckoutData.ProductResult, CheckoutData.FeaturedProductsOrder);

            var adapter = (CourseAppTeeTimeConfirmationViewAdapter)viewAdapter;
            adapter.GuestConfirmation = CheckoutData.GuestTeeTimeResult;
            adapter.AlternateConfirmation = CheckoutData.AlternateTeeTimeResult;
            adapter.FeaturedProductsConfirmation = CheckoutData.FeaturedProductsOrderNumber;
            adapter.CartProducts = CheckoutData.CartProducts?.ToList();
            adapter.IsGuestRateActive = CheckoutData.IsGuestRateActive;
            adapter.IsAuthenticated = CheckoutData.IsAuthenticated();
            adapter.TeeTimeReservationError = CheckoutData.GetErrorMessages().ToList();
            // Partner rows are rebuilt from the same data on every UpdateUi.
            SetPartnersData(CheckoutData, adapter);
        }
        /// <summary>
        /// Does nothing unless there are partners or a guest or alternate reservation with players.
        /// Rows go user, partners, guest, alternate. For example, a user with no partners and an
        /// alternate reservation of 1 player gives two rows.
        /// </summary>
        private void SetPartnersData(Checkout.Service.Model.TeeTimeCheckoutData data, CourseAppTeeTimeConfirmationViewAdapter adapter)
        {
            var partners = data.PartnersCheckoutData;
            if ((partners != null && partners.Any())
                || data.AlternateTeeTimeResult?.ReservationPlayerCount > 0
                || data.GuestTeeTimeResult?.ReservationPlayerCount > 0)
            {
                // An empty name when there is no profile, so guest rows then begin with "'s".
                var userName = data.UserProfile != null ? $"{data.UserProfile.FirstName} {data.UserProfile.LastName}" : "";
                adapter.PartnerBookingViewRow = new List<PartnerBookingViewRow>();
                adapter.PartnerBookingViewRow.Add(new PartnerBookingViewRow
                {
                    PlayerName = userName,
                });
                if (partners != null ? partners.Any() : false)
                {
                    foreach (var p in partners)
                    {
                        var partner = p.Partner;
                        var confirmation = p.Confirmation;
                        // Null when either the confirmation or its tee time result is missing.
                        var reservationCode = confirmation?.TeeTimeResult?.ReservationID.ToString();
                        // A missing full name shows as "[EMPTY]".
                        var playerName = partner.FullName ?? "[EMPTY]";
                        var row = new PartnerBookingViewRow
                        {
                            PlayerName = playerName,
                            ReservationCode = reservationCode,
                        };
                        adapter.PartnerBookingViewRow.Add(row);
                    }
                }
                if (data.GuestTeeTimeResult?.ReservationPlayerCount > 0)
                {
                    // With 2 players and ReservationID 456, the row reads "<user name>'s (2)
                    // guests" with code "456".
                    var guestRow = new PartnerBookingViewRow
                    {
                        PlayerName = $"{userName}'s ({data.GuestTeeTimeResult.ReservationPlayerCount}) guests",
                        ReservationCode = data.GuestTeeTimeResult.ReservationID.ToString()
                    };
                    adapter.PartnerBookingViewRow.Add(guestRow);
                }
                if (data.AlternateTeeTimeResult?.ReservationPlayerCount > 0)
                {
                    var guestRow = new PartnerBookingViewRow
                    {
                        PlayerName = $"{userName}'s ({data.AlternateTeeTimeResult.ReservationPlayerCount}) guests",
                        ReservationCode = data.AlternateTeeTimeResult.ReservationID.ToString()
                    };
                    adapter.PartnerBookingViewRow.Add(guestRow);
                }
                // Left unset when no rows were needed.
                adapter.PartnerBooking = true;
            }
        }
        protected override AndroidX.Fragment.App.Fragment NewAdViewFragment(Checkout.Model.Reservation.ReservationConfirmation reservationConfirmation)
        {
            try
            {
                var adFramgnet = AdFragment.NewInstance(Context);
                adFramgnet.QuickLinkLocation = QuickLinkLocations.Checkout_Success;
                return adFramgnet;
            }
            catch { }
            // Reached when creating the ad fragment throws; the caller gets null instead of an ad
            // fragment.
            return null;
        }
        protected override void ShowTeeTimePolicyAgreement()
        {
            try
            {
                var checkoutData = CheckoutData;
                var invoice = checkoutData.GetDisplayInvoice();

                // A missing TEE_TIME_POLICY item, invoice or checkout data throws here, and the
                // catch below shows it through ShowErrorDialog.
                invoice.PolicyItems.FirstOrDefault(x => x.Key == "TEE_TIME_POLICY").Details = CyleRaApiConstant.TeeTimePolicy;
                var policy = HtmlPolicyUtil.BuildHtmlPolicy(invoice, CheckoutData.GolfRange);
                var policyAgreementDialogFragment = WebViewDialogFragment.NewInstance("", policy, AcceptAgreementsDialogCode, TeeTimeCheckoutFlowResource.Close, "", false);
                // Targets this fragment so the dialog's result, tagged with
                // AcceptAgreementsDialogCode, comes back here.
                policyAgreementDialogFragment.SetTargetFragment(this, 0);
                policyAgreementDialogFragment.Show(FragmentManager, "acceptPolicyTag");
            }
            catch (Exception ex)
            {
                ShowErrorDialog(ex);
            }
        }
        private void SetupCustomToolbarIfInPopupMode()
        {
            // Only the bottom sheet host supplies a toolbar; standalone use leaves the toolbar
            // untouched.
            if (CheckoutToolbar == null)
                return;

            CheckoutToolbar.ResetToolbar();

            // Close calls OnBack, so it runs the primary action.
            CheckoutToolbar.SetLeftTextButton(TeeTimeCheckoutFlowResource.Close, () => OnBack());
            // Shares the booked tee time and facility name, reading the checkout data at tap time
            // and returning if it is missing.
            CheckoutToolbar.SetRightIconButton(Resource.Drawable.icon_action_share, () => {
                var data = CheckoutData;
                if (data == null) return;
                ShareUtil.ShareTeeTime(Activity, data.TeeTimeResult, data.Facility.FacilityName);
            });
            CheckoutToolbar.Title = TeeTimeCheckoutFlowResource.TeeTimeConfirmationScreenTitle;
        }

        private void SetStyles() {
            ButtonStyles.SetPrimaryStyle(primaryAction);
        }
    }
}
