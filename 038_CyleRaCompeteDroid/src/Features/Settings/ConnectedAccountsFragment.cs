/*
 * Shows the connected-accounts list and acts as the view manager that ConnectedAccountsViewModel
 * calls back into. OnCreateView inflates a generic recycler layout, wires pull-to-refresh and the
 * toolbar, creates the view model, and sets up the RecyclerView before starting the view model.
 * The view model delivers rows through LoadItems. Its other callbacks toggle a busy spinner, open
 * the linked handicap screen, check a location-permission result, or open the system app-details
 * settings.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Features.HandicapLinking;
using CyleRa.Compete.Droid.Fragments;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Features.Settings.ViewModels;
using CyleRa.Compete.Services.Pools;
using CyleRa.Compete.Util;
using CyleRa.Social.ViewModels.Utils;

namespace CyleRa.Compete.Droid.Features.Settings;

public class ConnectedAccountsFragment : BaseXFragment, IConnectedAccountsViewManager, Android.Views.View.IOnApplyWindowInsetsListener
{
	#region Properties

	public ConnectedAccountsViewModel ViewModel { get; set; }

	public RecyclerView AccountsRecyclerView { get; set; }

	public ConnectedAccountsAdapter Adapter { get; set; }

	public SwipeRefreshLayout SwipeRefresh { get; set; }

	#endregion

	#region Creation

	public static ConnectedAccountsFragment NewInstance()
	{
		return new ConnectedAccountsFragment();
	}

	public virtual void LoadItems(IList<ConnectedAccountsItem> items)
	{
		// Each call builds a new adapter and swaps it in, rather than updating the existing one.
		this.Adapter = new ConnectedAccountsAdapter(items);
		this.AccountsRecyclerView.SetAdapter(this.Adapter);
	}

	#endregion

	#region Base Class

	public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
	{
		var view = inflater.Inflate(Resource.Layout.FragmentRecyclerView, container, false);

		// If inflation yields no view, the fragment gets no view and none of the setup below runs.
		if (view == null)
		{
			return null;
		}

		view.SetBackgroundColor(Color.White);

		var swipeRefresh = view.FindViewById<SwipeRefreshLayout>(Resource.Id.swipeRefresh);

		if (swipeRefresh != null)
		{
			// Pulling re-checks for a permission-driven reset, awaits a full reload, then stops
			// the spinner. ViewModel is read when the pull happens, by which time the assignment
			// below has run.
			swipeRefresh.Refresh += async (sender, e) =>
			{
				ActivityUtil.CheckHardResetFromPermissionsChange(this.Activity);
				await this.ViewModel.InitializeAsync();
				swipeRefresh.Refreshing = false;
			};
		}

		this.InitToolbar(view, TextResource.ConnectedAccounts);

		// The view model must exist before Initialize and before any refresh, and it receives this
		// fragment as its view manager.
		this.ViewModel = this.CreateViewModel();

		this.SetupRecyclerView(view);

		ActivityUtil.CheckHardResetFromPermissionsChange(this.Activity);

		view.SetOnApplyWindowInsetsListener(this);

		// Runs after SetupRecyclerView, so any LoadItems call it triggers finds
		// AccountsRecyclerView already assigned.
		this.ViewModel.Initialize();

		return view;
	}

	/// <summary>
	/// Virtual factory that resolves the pools service from the locator and passes it to the view
	/// model along with this fragment.
	/// </summary>
	public virtual ConnectedAccountsViewModel CreateViewModel()
	{
		var wizardService = Locator.Get<IWKWPoolsService>();

		return new ConnectedAccountsViewModel(this, wizardService);
	}

	public virtual void SetupRecyclerView(View view)
	{
		this.AccountsRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.recyclerView);

		this.AccountsRecyclerView.SetLayoutManager(new LinearLayoutManager(this.Context));
	}

	#endregion

	#region IConnectedAccountsViewManager

	public void IsBusy(bool isBusy)
	{
		IsBusySpinnerXDialogFragment.IsBusy(base.Activity, isBusy);
	}

	public virtual void ShowLinkedHandicapHome()
	{
		LinkedHandicapHomeActivity.Show(Context);
	}

	public virtual void OnPermissionsGranted()
	{
		ActivityUtil.CheckRequestLocationResult(Context);
	}

	public void ShowPermissionAppSettings()
	{
		// Opens the system details page for this app, using a package URI of the form "package:"
		// plus the package name, as a new task on the UI thread.
		ThreadingUtil.RunOnUiThread(() =>
		{
			Intent intent = new Intent(Android.Provider.Settings.ActionApplicationDetailsSettings);
			intent.SetFlags(ActivityFlags.NewTask);
			String packageName = Context.PackageName;
			intent.SetData(Android.Net.Uri.Parse("package:" + packageName));
			Context.StartActivity(intent);
		});
	}
	/// <summary>
	/// Uses FragmentUtil's inset handling and falls back to the original insets when it returns
	/// null.
	/// </summary>
	public WindowInsets OnApplyWindowInsets(View? v, WindowInsets insets)
	{
		return FragmentUtil.CustomApplyWindowInsets(v, insets) ?? insets;
	}
	#endregion
}
