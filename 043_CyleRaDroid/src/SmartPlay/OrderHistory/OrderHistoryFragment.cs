/*
 * Lists past orders inside a feature host. A factory sets filtering and the toolbar flag, and a
 * view model built with this fragment as its view manager supplies results; each result replaces
 * the list adapter. Each order kind opens its own detail activity, and a screen analytics report
 * is sent when the fragment starts or becomes visible to the user.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using CyleRa.Business;
using CyleRa.Business.Features;
using CyleRa.Business.SmartPlay;
using CyleRa.CoursePlay.Droid.Util;
using CyleRa.Droid.OnlineStore.Activities;
using CyleRa.Droid.Setup;
using AndroidX.RecyclerView.Widget;
using Cylera.Smart.Play.Droid.OrderHistory;
using Cylera.Smart.Play.Model.Services.Orders;
using Cylera.Smart.Play.Model.Services.Vendor;
using Cylera.Smart.Play.ViewModels.OrderHistory;
using Cylera.Smart.Play.ViewModels.OrderHistory.Data;
using Cylera.Smart.Play.ViewModels.Utils;
using System.Collections.Generic;

namespace CyleRa.Droid.SmartPlay.OrderHistory
{
    public class OrderHistoryFragment : BaseOrderHsitoryFragment, IFeatureFragment, ICustomOrderHistoryViewManager
    {
        /// <summary>
        /// Set by the hosting feature; OnStart reads it to decide whether to send the screen report
        /// itself.
        /// </summary>
        public GnFeatureZone Zone { get; set; }
        public override ISmartPlayOrderService OrderService => Locator.Get<ISmartPlayOrderService>();
        public override ISmartPlayVendorService VendorService => Locator.Get<ISmartPlayVendorService>();
        /// <summary>
        /// filterByActiveFacility defaults to true, and ShowToolbar is always set to true whatever
        /// the caller passes.
        /// </summary>
        public static OrderHistoryFragment NewInstance(bool filterByActiveFacility = true)
        {
            var fragment = new OrderHistoryFragment();
            fragment.FilterByActiveFacility = filterByActiveFacility;
            fragment.ShowToolbar = true;
            return fragment;
        }
        public override void ShowMenu()
        {
            MenuActivity.ShowMenu(Context);
        }
        public override void ShowOrder(string orderId, long facilityId)
        {
            OrderDetailActivity.ShowOrderDetail(Context, orderId, facilityId, false);
        }
        public void ShowMembershipOrder(string orderId, int facilityId)
        {
            MembershipsConfirmationActivity.Show(Context, orderId, facilityId, true);
        }
        public void ShowGiftCertificateOrder(string orderId, int facilityId)
        {
            GiftCertificatesConfirmationActivity.Show(Context, orderId, facilityId, false);
        }
        public override void OnStart()
        {
            base.OnStart();
            // In the BottomMenuAndOverflow zone OnStart sends no report, so the report then comes
            // only from UserVisibleHint being set to true.
            if (Zone != GnFeatureZone.BottomMenuAndOverflow)
            {
                OnViewVisible();
            }
        }

        public override bool UserVisibleHint
        {
            get => base.UserVisibleHint;

            // The base stores the value first, so the getter reads it back; the screen is reported
            // each time the hint is set to true.
            set
            {
                base.UserVisibleHint = value;
                if (UserVisibleHint)
                {
                    OnViewVisible();
                }
            }
        }
        protected override void SetupToolbar(View view)
        {
            base.SetupToolbar(view);
            // The title is set only when the host is an AppCompatActivity that has a support
            // action bar; otherwise only the base toolbar setup applies.
            if (Activity is AndroidX.AppCompat.App.AppCompatActivity && (Activity as AndroidX.AppCompat.App.AppCompatActivity).SupportActionBar != null)
            {
                var supportActiviy = Activity as AndroidX.AppCompat.App.AppCompatActivity;
                supportActiviy.SupportActionBar.Title = CommonText.OrderListTitle;
            }
        }
        protected override void SetupViewModel()
        {
            // Passes this fragment as the view manager, together with the services resolved from
            // the Locator.
            viewModel = new CustomOrderHistoryViewModel(this, OrderService, VendorService);
        }
        protected virtual void OnViewVisible()
        {
            AppAnalytics.ReportOrderHistoryScreen();
        }
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            ActivityUtil.SetPrimaryStylesWithToolBar(toolbar, Activity);
        }

        /// <summary>
        /// A new adapter is built for every result instead of updating the old one. StopRefresh
        /// runs last, so refreshing ends only after the list is in place.
        /// </summary>
        public void OnOrderHistoryResult(List<OrderHistoryItem> orders)
        {
            var ordersAdapter = new OrderCourseAppAdapter(orders);
            recyclerView.SetAdapter(ordersAdapter);
            RefreshViewAdapterSafely(recyclerView);
            StopRefresh();
        }
    }
}
