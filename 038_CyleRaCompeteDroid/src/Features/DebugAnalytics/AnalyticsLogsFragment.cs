/*
 * Shows recorded debug analytics logs, with controls to switch recording, share, clear, and toggle
 * in-app toasts for events and screens. The fragment creates its view model with itself as the
 * view manager, builds the views, then calls Load. Because the views exist first, the callbacks
 * IsBusy, OnResults, OnError and ShowMessage can use the progress bar and list. Menu taps flip
 * view-model flags and invalidate the menu, which reruns OnPrepareOptionsMenu to redraw titles and
 * enabled states.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using CyleRa.Compete.Droid.Base;
using CyleRa.Compete.Droid.Util;
using CyleRa.Compete.Navigation.Models;
using CyleRa.Compete.Services.Analytics.Developer;
using Cylera.Social.Model;
using AlertDialog = Android.App.AlertDialog;
using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

namespace CyleRa.Compete.Droid.Features.DebugAnalytics
{
	public class AnalyticsLogsFragment : BaseXFragment, IAnalyticsDebugLogsViewManager
	{
		protected AnalyticsDebugLogsViewModel viewModel;

		protected FeatureItem type;
		protected RecyclerView recyclerView;
		protected Switch switchTracking;
		protected Button shareBtn;
		protected Button clearBtn;
		protected ProgressBar progressBar;

		public static void Show(Context context)
		{
			// Opens this fragment inside InstantFragmentActivity, titled with the DebugLogs
			// feature description.
			InstantFragmentActivity.Show(context, typeof(AnalyticsLogsFragment), FeatureItem.DebugLogs.GetDescription());
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			viewModel = new AnalyticsDebugLogsViewModel(this);

			// Needed for the fragment's menu callbacks to be called.
			HasOptionsMenu = true;
		}

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			inflater.Inflate(ResourceUtil.Menus.AnalyticsDebug, menu);

			base.OnCreateOptionsMenu(menu, inflater);
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			if(item.ItemId == ResourceUtil.Ids.toast_alert)
			{
				viewModel.IsEventToastEnabled = !viewModel.IsEventToastEnabled;
			}
			else if (item.ItemId == ResourceUtil.Ids.toast_screen)
			{
				viewModel.IsScreenToastEnabled = !viewModel.IsScreenToastEnabled;
			}

			// Makes OnPrepareOptionsMenu run again so the check marks reflect the toggled flag.
			Activity?.InvalidateOptionsMenu();

			return base.OnOptionsItemSelected(item);
		}

		public override void OnPrepareOptionsMenu(IMenu menu)
		{
			// Relies on the menu resource listing the event item first and the screen item second.
			IMenuItem alertItem = menu.GetItem(0);
			IMenuItem screenItem = menu.GetItem(1);
			alertItem.SetTitle(viewModel.IsEventToastEnabled ? "Event ✓" : "Event");
			screenItem.SetTitle(viewModel.IsScreenToastEnabled ? "Screen ✓" : "Screen");
			// Both toast toggles can be used only while recording is on.
			alertItem.SetEnabled(viewModel.IsRecording);
			screenItem.SetEnabled(viewModel.IsRecording);

			base.OnPrepareOptionsMenu(menu);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return inflater.Inflate(ResourceUtil.Layouts.AnalyticsDebugLogs, container, false);
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);

			SetupView(view);
			// Load comes after SetupView because its results and busy state are written into the
			// views found there.
			viewModel.Load();
		}

		protected virtual void SetupView(View view)
		{
			recyclerView = view.FindViewById<RecyclerView>(ResourceUtil.Ids.recycler_view);
			recyclerView.SetLayoutManager(new LinearLayoutManager(recyclerView.Context));
			// The adapter starts with no items; OnResults fills it.
			recyclerView.SetAdapter(new AnalyticsLogsAdapter());

			switchTracking = view.FindViewById<Switch>(ResourceUtil.Ids.switchTracking);
			shareBtn = view.FindViewById<Button>(ResourceUtil.Ids.btnShare);
			clearBtn = view.FindViewById<Button>(ResourceUtil.Ids.btnClear);

			switchTracking.Checked = viewModel.IsRecording;
			switchTracking.CheckedChange += OnCheckedChange;

			shareBtn.Click += OnShareBtnClicked;
			clearBtn.Click += OnClearBtnClicked;

			progressBar = view.FindViewById<ProgressBar>(ResourceUtil.Ids.progressBar);
		}

		protected virtual void OnClearBtnClicked(object sender, EventArgs e)
		{
			AlertDialog.Builder alert = new AlertDialog.Builder(Activity);
			alert.SetTitle(ResourceUtil.Strings.AppName);
			alert.SetMessage("Clear Logs?");
			// Yes is wired to the negative button and is the only choice that clears; Cancel just
			// closes the dialog.
			alert.SetNegativeButton("Yes", (senderAlert, args) =>
			{
				viewModel.ClearLogs();
			});
			alert.SetNeutralButton("Cancel", (senderAlert, args) =>
			{

			});

			alert.Create().Show();
		}

		protected virtual void OnShareBtnClicked(object sender, EventArgs e)
		{
			viewModel.Share();
		}

		protected virtual void OnCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
		{
			// Each change of the switch is written straight to the view model.
			viewModel.IsRecording = e.IsChecked;
		}


		#region IIAnalyicsDebugLogsManager implementation
		public virtual void IsBusy(bool busy)
		{
			progressBar.Visibility = busy ? ViewStates.Visible : ViewStates.Gone;
		}

		public virtual void OnError(string message)
		{
			ShowMessage(message);
		}

		public virtual void OnResults(IList<DebugLog> list)
		{
			if (recyclerView.GetAdapter() is AnalyticsLogsAdapter adapter)
			{
				adapter.Items = list;
				// The refresh is posted to the list's message queue rather than run inline.
				recyclerView.Post(adapter.NotifyDataSetChanged);
			}
		}

		public virtual void CopyToClipboard(string copy)
		{
			var activity = Activity;
			var clipboard = activity?.GetSystemService(Context.ClipboardService) as ClipboardManager;
			// Places the text on the clipboard as plain text labelled Copy.
			var clip = ClipData.NewPlainText("Copy", copy);
			clipboard.PrimaryClip = clip;
		}

		public virtual void ShowMessage(string message)
		{
			// A short toast, which OnError also uses for errors.
			Toast.MakeText(Context, message, ToastLength.Short).Show();
		}
		#endregion
	}
}
