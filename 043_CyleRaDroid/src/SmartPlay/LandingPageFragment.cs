/*
 * Course-app version of the shared landing page. It supplies the landing page service and takes
 * the facility from app configuration, with a constant as fallback. Its overrides open the order
 * history, menu, order detail, check-in, pay-and-check-in and golfer-count screens. Loading starts
 * from OnStart when the fragment is not hosted in app tabs, and otherwise when the user-visible
 * hint turns true. Either way a progress indicator is shown and the view model is asked to load.
 * Results arrive in OnLandingPageResult, which installs a styled adapter and stops the refresh
 * indicator.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text.Method;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Smartplay.Droid;
using System.Collections.Generic;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Mobile.AppTheme.Droid;
using Cylera.Smart.Play.Model.Services.LandingPage;
using Cylera.Smart.Play.ViewModels.LandingPage;
using Cylera.Smart.Play.ViewModels.LandingPage.Data;
using Cylera.Smart.Play.Droid.LandingPage;
using Cylera.Smart.Play.Model.Data;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Business;
using Android.App;
using CyleRa.Business.Features;
using CyleRa.Droid.Setup;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Model;

namespace CyleRa.Droid.SmartPlay
{
    public class LandingPageFragment : BaseLandingPageFragment, IFeatureFragment
    {
        public GnFeatureZone Zone { get; set; }
        public override ISmartPlayLandingPageService LandingPageService
        {
            get => CyleRa.Business.Locator.Get<ISmartPlayLandingPageService>();
        }

        /// <summary>
        /// Uses MainFacilityId from the app configuration and falls back to the constant when
        /// Configs, AppInfo or the id itself is null.
        /// </summary>
        protected virtual long? ConfigFacilityId => AppConfigService.Configs?.AppInfo?.MainFacilityId ?? CyleraConfigConstant.MainFacilityId;
        public static LandingPageFragment NewInstance()
        {
            var fragment = new LandingPageFragment();
            // FacilityId is assigned here and again in OnCreateView and OnResume, each time before
            // the base call. It is read fresh from configuration each time, so the base always
            // sees the current value.
            fragment.FacilityId = fragment.ConfigFacilityId;
            return fragment;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            this.FacilityId = this.ConfigFacilityId;
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            this.SetStyles();

            return view;
        }

        private void SetStyles()
        {
            ButtonStyles.SetPrimaryStyle(startOrderButton);
            ButtonStyles.SetInversePrimaryStyleWithBorder(exploreMenuButton);
        }

        public override void OnResume()
        {
            this.FacilityId = this.ConfigFacilityId;
            base.OnResume();
        }

        public override void ShowAllOrders()
        {
            OrderHistoryActivity.ShowOrderHistory(Context, true, true);
        }

        public override void ShowMenu()
        {
            MenuActivity.ShowMenu(Context);
        }

        public override void ShowOrder(string orderId, long facilityId)
        {
            OrderDetailActivity.ShowOrderDetail(this.Context, orderId, facilityId, false);
        }

        public override void ShowCheckIn(SmartPlayReservationDetail reservation)
        {
            CheckIn.CheckInActivity.ShowCheckIn(this.Context, reservation);
        }

        public override void ShowPayAndCheckIn(long reservationId, long facilityId, List<Slot> avaliableBookingSlots)
        {
            PayAndCheckIn.PayAndCheckInActivity.ShowPayAndCheckIn(this.Context, reservationId, facilityId, avaliableBookingSlots, null);
        }

        public override void ShowPlayerSelectionFragment(GolferCountSelectionFragment frag)
        {
            // The dialog is shown on this fragment's FragmentManager, tagged with the type's name.
            frag.Show(this.FragmentManager, nameof(GolferCountSelectionFragment));
        }

        public override void OnStart()
        {
            base.OnStart();
            // When hosted in app tabs, loading is left to the UserVisibleHint setter, so a tab
            // that is not shown does not load on start.
            if (Zone != GnFeatureZone.AppTabs)
            {
                OnViewVisible();
            }
        }

        public override void OnLandingPageResult(IList<LandingPageItem> landingPageItems)
        {
            // Each result replaces the adapter instead of updating it.
            this.recyclerView.SetAdapter(new LandingPageCourseAppAdapter(landingPageItems));
            this.RefreshViewAdapterSafely(this.recyclerView);
            this.StopRefresh();
        }

        protected override LandingPageViewModel CreateViewModel() => new CyleRa.Business.SmartPlay.CustomLandingPageViewModel(this, LandingPageService);

        /// <summary>
        /// Progress is shown even when viewModel is null; in that case the ?. call skips the load.
        /// </summary>
        protected virtual void OnViewVisible()
        {
            ShowProgress();
            this.viewModel?.Load();
        }

        /// <summary>
        /// Setting the hint to true reloads every time, so returning to the tab refreshes the page.
        /// Setting it to false only updates the base value.
        /// </summary>
        public override bool UserVisibleHint
        {
            get => base.UserVisibleHint;
            set
            {
                base.UserVisibleHint = value;
                if (base.UserVisibleHint)
                {
                    OnViewVisible();
                }
            }
        }
    }
}
