/*
 * Provides the shared base for the social screens' fragments: running actions on the UI thread,
 * refreshing a RecyclerView, showing nested child fragments and showing one action dialog per tag.
 * ShowAcknowledgeDialog, ShowErrorAcknowledgeDialog and ShowErrorDialog all end in
 * ShowActionDialog. That method makes this fragment the dialog's target. OnDialogAction and
 * OnDialogCancel are empty hooks that subclasses override to react to the dialog.
 */
using System;

using Android.Content;
using Android.Views;
using Android.Widget;

using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Fragment = AndroidX.Fragment.App.Fragment;

using Cylera.Mobile.Services.Common;
using MessageHandler = Cylera.Mobile.Services.Common.MessageHandler;
using Cylera.Mobile.Services.Common.Droid.Util;

using CyleRa.Mobile.AppStyle.Droid;
using CyleRa.Social.ViewModels.Utils;

namespace CyleRa.Mobile.Social.Droid
{
    public class BaseSocialModuleFragment : Fragment, IDialogActionListener
    {

        /// <summary>
        /// This is the default fragment tag when ShowActionDialog gets an empty tag, so dialogs
        /// shown without a tag share one slot.
        /// </summary>
        protected string ActionDialogTag { get; set; } = "ActionDialogTag";

        public virtual void InvokeActionOnMainThread(Action action)
        {
            // Activity is null while the fragment is detached, and then the action is silently
            // dropped.
            var activity = Activity;
            if (activity != null)
            {
                ActivityUtil.RunActionOnUiThread(activity, action, null);
            }
        }

        protected void RefreshViewAdapterSafely(RecyclerView recyclerView)
        {
            // Posting puts the notify call on the view's message queue, so it runs after the
            // current layout or scroll pass rather than during it.
            recyclerView.Post(() =>
            {
                recyclerView.GetAdapter().NotifyDataSetChanged();
            });
        }

        protected void ShowFragment(int containerId, Fragment fragment)
        {
            // This uses ChildFragmentManager, so the fragment is nested inside this one, and the
            // back stack entry lets a back press restore the previous child.
            ChildFragmentManager.BeginTransaction()
                .Replace(containerId, fragment)
                .AddToBackStack(null)
                .Commit();
        }

        protected virtual void ShowAcknowledgeDialog(string s)
        {
            var positiveButtonTitle = CommonText.AcknowledgeDialogAction;
            // The dialog has an empty title and dialog code 0.
            ShowActionDialog("", s, positiveButtonTitle, 0);
        }

        protected virtual void ShowErrorAcknowledgeDialog(string s, int dialogCode = 0)
        {
            var positiveButtonTitle = CommonText.ErrorActionClose;
            ShowActionDialog("", s, positiveButtonTitle, dialogCode);
        }

        protected virtual void ShowActionDialog(string title, string message, string positiveAction, int dialogCode, string negativeAction = "", string tag = "", bool isModal = false)
        {
            // A null or empty tag falls back to ActionDialogTag.
            if(string.IsNullOrEmpty(tag))
            {
                tag = ActionDialogTag;
            }
            var frag = FragmentManager.FindFragmentByTag(tag);
            // If a fragment with this tag already exists, the new request is dropped and the
            // visible dialog keeps its old text.
            if(frag == null)
            {
                var fragment = ActionDialogFragment.NewInstance(title, message, dialogCode, positiveAction, negativeAction, isModal);
                fragment.SetTargetFragment(this, 0);
                var trans = FragmentManager.BeginTransaction();
                trans.Add(fragment, tag);
                // Allowing state loss avoids an exception when this runs after the host has saved
                // its state, but a dialog added then may not survive a state restore.
                trans.CommitAllowingStateLoss();
            }

        }

        protected virtual void ShowErrorDialog(Exception e)
        {
            // Only NoInternetException gets its own text; every other exception shows the generic
            // unknown-error text, always with dialog code 0.
            if (e is MessageHandler.NoInternetException)
            {
                ShowErrorAcknowledgeDialog(CommonText.ErrorNoInternet);
            }
            else
            {
                ShowErrorAcknowledgeDialog(CommonText.ErrorUnknown);
            }
        }

        protected virtual void HideKeyboard()
        {
            ScreenKeyboardUtil.HideKeyboard(Activity);
        }

        protected virtual void ShowKeyboard(View view)
        {
            ScreenKeyboardUtil.ShowKeyboard(view);
        }

        /// <summary>
        /// This is a no-op by default, so subclasses override it to react to dialog buttons.
        /// </summary>
        public virtual void OnDialogAction(int errorCode, DialogButtonType buttonType)
        {

        }

        public virtual void OnDialogCancel(int dialogCode)
        {

        }
    }
}
