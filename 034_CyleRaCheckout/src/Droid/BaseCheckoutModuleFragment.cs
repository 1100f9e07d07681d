/*
 * Base fragment for the checkout module, with helpers for thread marshalling, list refreshes,
 * fragment navigation and dialogs. Every dialog goes through ShowActionDialog, which keys each
 * ActionDialogFragment by a tag and sets this fragment as its target. The two
 * IDialogActionListener methods are empty hooks that subclasses override to react to dialog
 * results.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Xception;
using CyleRa.Mobile.AppStyle.Droid;
using Cylera.Mobile.Services.Common.MessageHandler;

namespace CyleRa.Checkout.Droid
{
    public class BaseCheckoutModuleFragment : Fragment, IDialogActionListener
    {
        protected string ActionDialogTag { get; set; } = "ActionDialogTag";
        protected ActionBar SupportActionBar => (Activity as AppCompatActivity)?.SupportActionBar;

        /// <summary>
        /// Runs the action inline when already on the main looper. Otherwise it posts the action to
        /// the activity's UI thread, and drops it if the fragment has no activity.
        /// </summary>
        protected void RunOnUiThread(Action action)
        {
            if (Looper.MyLooper() == Looper.MainLooper)
            {
                action();
            }
            else
            {
                Activity?.RunOnUiThread(action);
            }
        }

        /// <summary>
        /// Posts the notify to the RecyclerView's message queue instead of calling it at once, so
        /// it runs on the UI thread later. The adapter must be set by the time it runs.
        /// </summary>
        protected void RefreshViewAdapterSafely(RecyclerView recyclerView)
        {
            recyclerView.Post(() => recyclerView.GetAdapter().NotifyDataSetChanged());
        }

        protected void RefreshViewAdapterSafelyRow(RecyclerView recyclerView, int position)
        {
            recyclerView.Post(() => recyclerView.GetAdapter().NotifyItemChanged(position));
        }

        /// <summary>
        /// Replaces the container's content and records the transaction on the back stack, so Back
        /// restores the previous fragment.
        /// </summary>
        protected void ShowFragment(int containerId, Fragment fragment)
        {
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
            var action = TeeTimeCheckoutFlowResource.AcknowledgeDialogAction;
            ShowActionDialog(title, message, action, 0);
        }

        protected virtual void ShowErrorAcknowledgeDialog(string s, int dialogCode = 0)
        {
            var action = TeeTimeCheckoutFlowResource.ErrorActionClose;
            ShowActionDialog("", s, action, dialogCode);
        }

        protected virtual void ShowActionDialog(
            string title,
            string message,
            string positiveAction,
            int dialogCode = 0,
            string negativeAction = "",
            string tag = "",
            bool isModal = false)
        {
            // An empty tag falls back to ActionDialogTag, so dialogs shown without a tag share one
            // slot.
            if(string.IsNullOrEmpty(tag))
            {
                tag = ActionDialogTag;
            }
            // If a dialog with this tag is already present, the request is ignored rather than
            // stacking a second dialog.
            if(FragmentManager.FindFragmentByTag(tag) == null)
            {
                var actionDialog = ActionDialogFragment.NewInstance(
                    title,
                    message,
                    dialogCode,
                    positiveAction,
                    negativeAction,
                    isModal);
                actionDialog.SetTargetFragment(this, 0);
                actionDialog.Show(FragmentManager, tag);
            }
        }

        protected virtual void ShowErrorDialog(Exception e)
        {
            if (e is NoInternetException)
            {
                ShowErrorAcknowledgeDialog(TeeTimeCheckoutFlowResource.ErrorNoInternet);
            }
            else
            {
                // Any other exception uses the module's message for it. A null, empty or
                // whitespace message becomes the generic unknown-error text.
                string errorMessage = CheckoutModuleExceptionUtil.GetErrorMessage(e);
                if (string.IsNullOrWhiteSpace(errorMessage))
                {
                    errorMessage = TeeTimeCheckoutFlowResource.ErrorUnknown;
                }
                ShowErrorAcknowledgeDialog(errorMessage);
            }
        }

        public virtual void OnDialogAction(int errorCode, DialogButtonType buttonType)
        {
            // override if actions are needed
        }

        public virtual void OnDialogCancel(int dialogCode)
        {
            // override if actions are needed
        }
    }
}
