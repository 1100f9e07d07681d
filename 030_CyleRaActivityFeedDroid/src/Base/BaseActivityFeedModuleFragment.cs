/*
 * Base fragment for the activity feed module. It provides helpers that run work on the UI thread,
 * refresh a RecyclerView adapter, swap child fragments and show action dialogs, plus a no-op
 * IsBusy that subclasses override. Dialogs are keyed by tag so that only one per tag shows at a
 * time, and each dialog gets this fragment as its target.
 */
using System;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CyleRa.ActivityFeed.ViewModels.Base;
using CyleRa.ActivityFeed.ViewModels.Utils;
using CyleRa.Mobile.AppStyle.Droid;
using Cylera.Mobile.Services.Common.MessageHandler;

namespace CyleRa.ActivityFeed.Droid.Base
{
	public class BaseActivityFeedModuleFragment : Fragment, IBaseActivityFeedViewManager
	{
		protected string ActionDialogTag { get; set; } = "ActionDialogTag";

		#region Helper Methods
		protected void RunOnUiThread(Action action)
		{
			// On the main looper the action runs inline; otherwise it goes through the activity,
			// and it is dropped if the fragment has no activity.
			if (Looper.MyLooper() == Looper.MainLooper)
			{
				action();
			}
			else
			{
				Activity?.RunOnUiThread(action);
			}
		}

		protected void RefreshViewAdapterSafely(RecyclerView recyclerView)
		{
			// Posted so the refresh runs later on the RecyclerView's queue rather than inside the
			// caller.
			recyclerView.Post(() => recyclerView.GetAdapter().NotifyDataSetChanged());
		}
	
		protected void ShowFragment(int containerId, Fragment fragment)
		{
			// Adding to the back stack lets the back button return to the replaced fragment.
			FragmentManager.BeginTransaction()
				.Replace(containerId, fragment)
				.AddToBackStack(null)
				.Commit();
		}

		protected virtual void ShowAcknowledgeDialog(string message)
		{
			ShowAcknowledgeDialog(message, "");
		}

		protected virtual void ShowAcknowledgeDialog(string message, string title)
		{
			var buttonText = CommonText.AcknowledgeDialogAction;
			ShowActionDialog(title, message, buttonText, 0);
		}

		protected virtual void ShowErrorAcknowledgeDialog(string s, int dialogCode = 0)
		{
			var buttonText = CommonText.ErrorActionClose;
			ShowActionDialog("", s, buttonText, dialogCode);
		}

		protected virtual void ShowActionDialog(string title, string message, string positiveAction, int dialogCode, string negativeAction = "", string tag = "", bool isModal = false)
		{
			if (string.IsNullOrEmpty(tag))
			{
				tag = ActionDialogTag;
			}

			// If a dialog with this tag is already showing, nothing happens, so repeated errors do
			// not stack dialogs.
			if (FragmentManager.FindFragmentByTag(tag) == null)
			{
				var fragment = ActionDialogFragment.NewInstance(title, message, dialogCode, positiveAction, negativeAction, isModal);
				// The target is this fragment with request code 0, so the dialog can report back
				// to it.
				fragment.SetTargetFragment(this, 0);
				fragment.Show(FragmentManager, tag);
			}
		}
		
		protected virtual void ShowErrorDialog(Exception e)
		{
			// A missing connection gets its own message; every other exception gets the generic
			// one.
			if (e is NoInternetException)
			{
				ShowErrorAcknowledgeDialog(CommonText.ErrorNoInternet);
			}
			else
			{
				ShowErrorAcknowledgeDialog(CommonText.ErrorUnknown);
			}
		}
		#endregion

		#region BaseActivityFeedViewManager
		/// <summary>
		/// https://forums.xamarin.com/discussion/3449/closed-uidispatcher-dispose-on-pcl-settingsviewmodel-is-not-really-handled-on-ios-and-droid
		/// Xamarin's pipeline is long, indeterminate, and weird.  There is no way to guarantee that calls made on a background
		/// thread will not make it back to the UI thread after it is destroyed.  Don't pretend that it does.
		/// </summary>
		/// <param name="action">Action.</param>
		public virtual void InvokeActionOnMainThread(Action action) => RunOnUiThread(action);
		
		public virtual void IsBusy(object sender, bool isBusy) { }
		#endregion
	}
}
