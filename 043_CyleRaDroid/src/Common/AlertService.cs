/*
 * Shows a blocking alert on whichever activity is current, built from the options' title, message
 * and button texts, and reports the choice through the options' Perform callbacks.
 */
using Android.App;
using Android.Content;
using Android.OS;
using CyleRa.Business.Common;

namespace CyleRa.Droid.Common
{
    public class AlertService : BaseAlertService
    {
        public override void ShowAlert(AlertItemOptions options)
        {
            var builder = new AlertDialog.Builder(Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity);
            builder.SetTitle(options.Title);
            builder.SetMessage(options.Message);
            
            builder.SetPositiveButton(options.OkText, (senderAlert, args) => options.PerformPositiveOption());

            // A blank or whitespace cancel text gives a single-button alert.
            if(!string.IsNullOrWhiteSpace(options.CancelText))
            {
                builder.SetNegativeButton(options.CancelText, (senderAlert, args) => options.PerformCancelOption());
            }

            var alert = builder.Create();
            // Back presses and outside taps can't close it, so the only way out is a button.
            alert.SetCancelable(false);
            alert.Show();
        }

        protected override void ResetNavigation()
        {
        }
    }
}
