/*
 * Shows modal alert dialogs from a fragment, each with a single OK button. The list overload
 * merges the messages into one text through ErrorMessageUtil.GetErrorDetails and passes it on. The
 * string error overload supplies a default title. ShowMessage then builds and shows the dialog.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using CyleRa.Social.ViewModels.ProfileScreen.Util;

namespace CyleRa.Mobile.Social.Droid.ProfileScreen.Util
{
    public static class AlertUtil
    {
        public static void ShowErrorMessage(this Fragment fragment, IList<string> messages,
            string title = null, Action defaultAction = null)
        {
            ShowErrorMessage(fragment, ErrorMessageUtil.GetErrorDetails(messages), title, defaultAction);
        }

        public static void ShowErrorMessage(this Fragment fragment, string message,
            string title = null, Action defaultAction = null)
        {
            // Only a null title falls back to the localized Error string; an empty title is passed
            // through unchanged.
            title = title ?? CyleRa.Social.ViewModels.ProfileScreen.Util.Resource.Error;
            ShowMessage(fragment, message, title, defaultAction);
        }

        public static void ShowMessage(this Fragment fragment, string message,
            string title = null, Action defaultAction = null)
        {
            new AlertDialog.Builder(fragment.Context)
                .SetTitle(title)
                .SetMessage(message)
                .SetPositiveButton(CyleRa.Social.ViewModels.ProfileScreen.Util.Resource.OK,
                (sender, e) => defaultAction?.Invoke())
                .Create()
                .Show();
        }
    }
}
