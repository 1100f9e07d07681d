/*
 * Base for course-play fragments, with helpers to run work on the UI thread, to replace fragments
 * with a back-stack entry, and to show action dialogs that use this fragment as their target.
 * Errors are mapped by exception type to acknowledge dialogs. Subclasses override the empty dialog
 * callbacks to react to button presses or cancellation.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using CyleRa.Mobile.AppStyle.Droid;
using AndroidX.Fragment.App;
using CyleRa.CoursePlay.Service;
using System;
using AndroidX.RecyclerView.Widget;
using Cylera.Mobile.Services.Common.Droid.Util;
using CyleRa.CoursePlay.Service.RoundScoring;
using Cylera.Mobile.Services.Common.MessageHandler;
using Cylera.Mobile.Services.Common.Droid;

namespace CyleRa.CoursePlay.Droid
{
	public class BaseCoursePlayModuleFragment : Fragment, 
		CyleRa.Mobile.AppStyle.Droid.IDialogActionListener
	{
		protected string ActionDialogTag { get; set; } = "ActionDialogTag";

		/// <summary>
		/// Runs the action at once when already on the main looper; from any other thread it is
		/// handed to ActivityUtil together with the host activity.
		/// </summary>
		protected void RunActionOnUiThread(Action action)
		{
			if (global::Android.OS.Looper.MyLooper() == global::Android.OS.Looper.MainLooper)
				action();
			else ActivityUtil.RunActionOnUiThread(Activity, action, null);
		}


		/// <summary>
		/// Posting defers the adapter refresh until the RecyclerView's message queue runs it,
		/// outside the current layout or scroll pass.
		/// </summary>
		protected void RefreshViewAdapterSafely(RecyclerView recyclerView)
		{
			recyclerView.Post(() => recyclerView.GetAdapter().NotifyDataSetChanged());
		}


		protected void ShowFragment(int containerId, Fragment fragment)
		{
			FragmentManager.BeginTransaction()
				.Replace(containerId, fragment)
				.AddToBackStack(null)
				.Commit();
		}


		protected virtual void ShowAcknowledgeDialog(string s)
		{
			var okAction = CoursePlayModuleResource.AcknowledgeDialogAction;
			ShowActionDialog("", s, okAction, 0);
		}


		protected virtual void ShowErrorAcknowledgeDialog(string s, int dialogCode = 0)
		{
			var okAction = CoursePlayModuleResource.ErrorActionClose;
			ShowActionDialog("", s, okAction, dialogCode);
		}


		protected virtual void ShowActionDialog(string title, string message,
			string positiveAction, int dialogCode, string negativeAction = "",
			string tag = "", bool isModal = false)
		{
			if (string.IsNullOrEmpty(tag))
				tag = ActionDialogTag;

			// A dialog already showing under this tag suppresses the new one, so repeated calls
			// don't stack dialogs.
			var fragment = FragmentManager.FindFragmentByTag(tag);
			if (fragment != null) return;

			var nf = ActionDialogFragment.NewInstance(title, message,
				dialogCode, positiveAction, negativeAction, isModal);

			nf.SetTargetFragment(this, 0);
			nf.Show(FragmentManager, tag);
		}


		protected virtual void ShowErrorDialog(Exception e)
		{
			// Only ScorecardNotAvailableException shows its own message; every other error that
			// isn't about the network shows the generic unknown-error text.
			if (e is NoInternetException)
				ShowErrorAcknowledgeDialog(CoursePlayModuleResource.ErrorNoInternet);
			else if (e is ScorecardNotAvailableException)
				ShowErrorAcknowledgeDialog(e.Message);
			else
				ShowErrorAcknowledgeDialog(CoursePlayModuleResource.ErrorUnknown);
		}


		public virtual void OnDialogAction(int dialogCode, DialogButtonType buttonType)
		{ }


		public virtual void OnDialogCancel(int dialogCode)
		{ }
	}
}
