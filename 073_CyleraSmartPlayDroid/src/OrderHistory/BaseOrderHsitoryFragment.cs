/*
 * Shows a pull-to-refresh list of order history items driven by an OrderHistoryViewModel, leaving
 * services, the menu and order display to subclasses. OnCreate reads two flags from Arguments and
 * builds the view model with the fragment itself as its view manager. OnCreateView wires the views
 * and then starts the first load. Results come back through the manager methods: IsBusy toggles
 * the loading overlay, OnOrderHistoryResult rebuilds the list and ends the refresh, and ShowError
 * shows a dialog. The view model's events follow OnStart/OnStop, and it is disposed on close and
 * in OnDestroy.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Cylera.Smart.Play.Droid.OrderHistory.Adapters;
using Cylera.Smart.Play.Droid.Base;
using Cylera.Smart.Play.Model.Services.Orders;
using Cylera.Smart.Play.Model.Services.Vendor;
using Cylera.Smart.Play.ViewModels.OrderHistory;
using Cylera.Smart.Play.ViewModels.OrderHistory.Data;
using Cylera.Smart.Play.ViewModels.Utils;
using AppCompatActivity = AndroidX.AppCompat.App.AppCompatActivity;

namespace Cylera.Smart.Play.Droid.OrderHistory
{
	public abstract class BaseOrderHsitoryFragment : BaseSmartPlayModuleFragment, IOrderHistoryViewManager, SwipeRefreshLayout.IOnRefreshListener
    {
		/// <summary>
		/// Argument keys read in OnCreate; Bundle.GetBoolean returns false for a missing key.
		/// </summary>
		public const string FilterByActiveFacilityParam = "FilterByActiveFacilityParam";
		public const string ShowToolbarParam = "ShowToolbarParam";

		public bool FilterByActiveFacility { get; set; }
		public bool ShowToolbar { get; set; }

		protected SwipeRefreshLayout swipeRefreshLayout;
		protected OrderHistoryViewModel viewModel;
		protected RecyclerView recyclerView;
		protected LinearLayoutManager layoutManager;
		protected global::Android.Support.V7.Widget.Toolbar toolbar;
		protected FrameLayout loading;
		protected LinearLayout containerOrdersList;
		public abstract ISmartPlayOrderService OrderService { get; }
		public abstract ISmartPlayVendorService VendorService { get; }

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			// With no arguments both flags stay false, so the toolbar is hidden.
			if (Arguments != null)
			{
				this.FilterByActiveFacility = Arguments.GetBoolean(FilterByActiveFacilityParam);
				this.ShowToolbar = Arguments.GetBoolean(ShowToolbarParam);
			}
			// Runs before OnCreateView, which calls viewModel.Load. It uses the abstract services,
			// so a subclass must be able to supply them by OnCreate.
			SetupViewModel();
		}

		public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container,
			Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.fragment_smart_play_order_history, container, false);
			SetupView(view);
			// Loading comes after SetupView because the result and busy callbacks use
			// recyclerView, loading and swipeRefreshLayout.
			viewModel.Load();
			return view;
		}

		protected virtual void SetupView(View view)
		{
			swipeRefreshLayout = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipeToRefresh);
			// A swipe calls OnRefresh, which reloads through the view model.
			swipeRefreshLayout.SetOnRefreshListener(this);

			SetupToolbar(view);
			SetupRecyclerview(view);

			containerOrdersList = view.FindViewById<LinearLayout>(Resource.Id.container_order_list);
			loading = view.FindViewById<FrameLayout>(Resource.Id.container_loading);
		}

		protected virtual void SetupRecyclerview(View view)
		{
			recyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerview);
			layoutManager = new LinearLayoutManager(Activity.ApplicationContext, LinearLayoutManager.Vertical, false);
			recyclerView.SetLayoutManager(layoutManager);
			recyclerView.SetItemAnimator(new DefaultItemAnimator());
		}

		protected virtual void SetupToolbar(View view)
		{
			toolbar = view.FindViewById<global::Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);

			if (ShowToolbar)
			{
				// The hosting activity must be an AppCompatActivity, because the toolbar becomes
				// its support action bar. The up button then closes the fragment through OnClose.
				var activity = Activity as AppCompatActivity;
				activity.SetSupportActionBar(toolbar);
				activity.SupportActionBar.Title = CommonText.OrderListTitle;
				activity.SupportActionBar.SetDisplayHomeAsUpEnabled(true);
				activity.SupportActionBar.SetHomeButtonEnabled(true);
				toolbar.NavigationClick += (sender, e) => { OnClose(); };
			}
			else
			{
				toolbar.Visibility = ViewStates.Gone;
			}

		}

		protected virtual void OnClose()
		{
			// Disposes the view model before navigating back on the main thread.
			InvokeActionOnMainThread(() =>
			{
				Dismiss();
				var activity = Activity as AppCompatActivity;
				activity.OnBackPressed();
			});
		}

		protected virtual void Dismiss()
		{
			viewModel.Dispose();
		}

		protected virtual void SetupViewModel()
		{
			viewModel = new OrderHistoryViewModel(this, OrderService, VendorService);
		}

		public void IsBusy(object sender, bool isBusy)
		{
			if (isBusy)
			{
				loading.Visibility = ViewStates.Visible;
			}
			else
			{
				loading.Visibility = ViewStates.Gone;
			}
		}

		public void OnOrderHistoryResult(List<OrderHistoryItem> orders)
		{
			// Each result gets a new adapter, so every load replaces the whole list. StopRefresh
			// also runs after the first load, when no swipe is active.
			OrderAdapter adapter = new OrderAdapter(orders);
			recyclerView.SetAdapter(adapter);
			RefreshViewAdapterSafely(recyclerView);
			StopRefresh();
		}

		public void ShowError(Exception e)
		{
			// Every error shows the same generic unknown-error dialog.
			ShowErrorAcknowledgeDialog(CommonText.ErrorUnknown, 0);
		}

		protected virtual void StopRefresh()
		{
			swipeRefreshLayout.Refreshing = false;
		}

		public virtual void OnRefresh()
		{
			viewModel.Load();
		}
		public abstract void ShowMenu();

		public override void OnStart()
		{
			// Events are only subscribed between OnStart and OnStop.
			viewModel?.SubscribeEvents();
			base.OnStart();
		}

		public override void OnStop()
		{
			viewModel?.UnsubscribeEvents();
			base.OnStop();
		}

		public override void OnResume()
		{
			base.OnResume();
			// Click actions are re-enabled on every resume.
			viewModel.EnableClickAction = true;
		}

		public override void OnDestroy()
		{
			viewModel?.Dispose();
			base.OnDestroy();
		}

		public abstract void ShowOrder(string orderId, long facilityId);
	}
}
