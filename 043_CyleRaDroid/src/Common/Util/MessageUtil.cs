/*
 * Extension that shows a non-cancelable dialog with one button labelled okBtn. Pressing the button
 * closes the dialog and runs the optional action, so a null action just dismisses it.
 */
using System;
using Android.App;
using Android.Content;

namespace CyleRa.Droid.Common.Util
{
    public static class MessageUtil
    {
        public static void ShowErrorMessage(this Context context, string message, string title = null, Action action = null, string okBtn = "OK")
        {
            var builder = new AlertDialog.Builder(context);
            builder.SetTitle(title);
            builder.SetMessage(message);
            builder.SetPositiveButton(okBtn, (senderAlert, args) =>
            {
                action?.Invoke();
            });

            var alert = builder.Create();
            alert.SetCancelable(false);
            alert.Show();
        }
    }
}
