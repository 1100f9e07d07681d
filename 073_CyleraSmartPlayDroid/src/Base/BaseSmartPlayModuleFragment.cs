/*
 * Shared base fragment for the smart-play screens. It gives them UI-thread dispatch,
 * child-fragment navigation, and RecyclerView refresh. It also tracks permission requests and
 * shows error and action dialogs. Subclasses override the empty hooks for busy state, action
 * errors and dialog results. Most helpers read Activity or FragmentManager, so they need the
 * fragment to be attached.
 */
using Android.Content;
using AndroidX.Core.App;
using AndroidX.Fragment.App;
using System;
using System.Collections.Generic;
using Android.Util;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using CyleRa.Mobile.AppStyle.Droid;
using Cylera.Mobile.Services.Common.Droid.Util;
using Cylera.Mobile.Services.Common.MessageHandler;
using Cylera.Mobile.Services.Common.Util;
using Cylera.Smart.Play.Droid.Utils;
using Cylera.Smart.Play.ViewModels.Base;
using Cylera.Smart.Play.ViewModels.Utils;

namespace Cylera.Smart.Play.Droid.Base
{
    public class BaseSmartPlayModuleFragment : Fragment, IDialogActionListener, IBaseSmartPlayViewManager
    {
        public const int PayAndCheckInError = 500;

        /// <summary>
        /// Fallback tag that ShowActionDialog uses when no tag is given, so untagged dialogs share
        /// one slot.
        /// </summary>
        protected string ActionDialogTag { set; get; } = "ActionDialogTag";

        #region IBaseViewManager
        public virtual void InvokeActionOnMainThread(Action action)
        {
            var activity = Activity;
            // A detached fragment has no activity, so the action is silently dropped rather than
            // run.
            if (activity == null) return;

            // Any exception thrown by the action is routed to OnActionError, which subclasses may
            // override.
            activity.RunActionOnUiThread(action, OnActionError);
        }

        public virtual void IsBusy(object sender, bool isBusy)
        {
        }

        protected virtual void OnActionError(Exception obj)
        {
        }
        #endregion

        #region Helper Methods
        protected void ShowFragment(int containerId, Fragment fragment)
        {
            // Replaces whatever is in the container and records it on the back stack, so Back
            // restores the previous child.
            ChildFragmentManager
                .BeginTransaction()
                .Replace(containerId, fragment)
                .AddToBackStack(null)
                .Commit();
        }

        protected void RefreshViewAdapterSafely(RecyclerView recyclerView)
        {
            // Queues the notify on the view's message queue instead of calling it immediately.
            recyclerView.Post(() => recyclerView.GetAdapter().NotifyDataSetChanged());
        }

        private readonly HashSet<string> requestedPermissions = new HashSet<string>();

        /// <summary>
        /// A permission may be requested the first time this screen asks for it, or when Android
        /// says a rationale should be shown; otherwise the request would be silently denied.
        /// </summary>
        protected bool MayRequestPermission(string permission)
        {
            // Add returns true only the first time a permission is seen. On later calls, for
            // example a second request for the same permission, the result is whatever
            // ActivityCompat reports for the rationale.
            return requestedPermissions.Add(permission) || ActivityCompat.ShouldShowRequestPermissionRationale(Activity, permission);
        }

        protected virtual void HideKeyboard()
        {
            ScreenKeyboardUtil.HideKeyboard(Activity);
        }

        protected virtual void ShowKeyboard(View view)
        {
            ScreenKeyboardUtil.ShowKeyboard(view);
        }

        protected virtual void ShowErrorAcknowledgeDialog(string s, int dialogCode = 0)
        {
            var acknowledgeButtonText = CommonText.ActionCloseText;
            var activity = Activity;
            if (activity == null) return;

            UiUtils.ShowErrorMessage(activity, s, null, null, "OK");
        }

        protected virtual void ShowActionDialog(string title, string message, string positiveAction, int dialogCode, string negativeAction = "", string tag = "", bool isModal = false)
        {
            if (string.IsNullOrEmpty(tag))
            {
                tag = ActionDialogTag;
            }

            // Skips the dialog if one with the same tag is already added, so repeated calls do not
            // stack duplicates.
            if (FragmentManager.FindFragmentByTag(tag) == null)
            {
                var dialog = ActionDialogFragment.NewInstance(title, message, dialogCode, positiveAction, negativeAction, isModal);
                // Makes this fragment, an IDialogActionListener, the dialog's target.
                dialog.SetTargetFragment(this, 0);
                var transaction = FragmentManager.BeginTransaction();
                transaction.Add(dialog, tag);
                // Commits even after the activity saved its state instead of throwing, at the cost
                // of the dialog possibly not being restored.
                transaction.CommitAllowingStateLoss();
            }
        }

        protected virtual void ShowErrorDialog(Exception e)
        {
            // Only NoInternetException gets its own message; every other exception shows the
            // generic unknown-error text.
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

        #region IActionDialogAction

        public virtual void OnDialogAction(int dialogCode, DialogButtonType buttonType)
        {
        }

        public virtual void OnDialogCancel(int dialogCode)
        {
        }
        #endregion

        public static float dpToPx(Context context, float valueInDp)
        {
            var metrics = context.Resources.DisplayMetrics;
            // For Dip this multiplies by screen density, e.g. 16 dp at density 2.0 gives 32 px.
            return TypedValue.ApplyDimension(ComplexUnitType.Dip, valueInDp, metrics);
        }
        
        public static string GetDateString(DateTime inputDate)
        {
            // Compares calendar dates only, so times are ignored. Input yesterday at 23:00 gives
            // 1, which returns "Yesterday". Future dates give negative values.
            var daysDifference = (DateTime.Today - inputDate.Date).TotalDays;

            if (daysDifference == 0)
            {
                return "Today";
            }
            else if (daysDifference == 1)
            {
                return "Yesterday";
            }
            else if (daysDifference == -1)
            {
                return "Tomorrow";
            }

            // Any date more than one day away from today yields an empty string.
            return "";
        }
    }
}
