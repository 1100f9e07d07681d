/*
 * Shows an Alert as an Android dialog and returns a task that the dialog fragments complete once
 * the user responds. The caller gets the task at once, while building the dialog is posted to the
 * UI thread. There the alert's style routes it to a centered dialog fragment or a bottom sheet
 * fragment, and each one receives the TaskCompletionSource.
 */
using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Alerts.Services;
using CyleRa.Compete.Util;
using CyleRa.Social.ViewModels.Utils;
using Plugin.CurrentActivity;
using System.Threading.Tasks;

namespace CyleRa.Compete.Droid.Features.Alerts.Services
{
    public class AlertPresenter : BaseAlertPresenter
    {
        protected override Task<AlertAction> PlatformPresentAlertAsync(Alert alert)
        {
            var tcs = new TaskCompletionSource<AlertAction>();

            ThreadingUtil.RunOnUiThread(() =>
            {
                // Only Default and Sheet are handled; for any other style no dialog is shown and
                // nothing here completes the task.
                switch (alert.Style)
                {
                    case AlertStyle.Default:
                        PresentDefaultDialog(tcs, alert);
                        break;
                    case AlertStyle.Sheet:
                        PresentSheetDialog(tcs, alert);
                        break;
                }
            });

            return tcs.Task;
        }

        protected void PresentDefaultDialog(TaskCompletionSource<AlertAction> tcs, Alert alert)
        {
            var activity = (CrossCurrentActivity.Current.Activity as AndroidX.AppCompat.App.AppCompatActivity);

            var manager = activity.SupportFragmentManager;
            var transaction = manager.BeginTransaction();
            var prev = manager.FindFragmentByTag("DefaultDialogFragment");
            if (prev != null)
            {
                transaction.Remove(prev);
            }
            transaction.AddToBackStack(null);

            // Create and show the dialog.
            var fragment = DefaultDialogFragment.GetInstance(alert.Title, alert.Message, alert.Actions, tcs);

            // When the alert offers at least one action, back and outside taps cannot dismiss the
            // dialog, so the user has to pick an action. With null or empty Actions the dialog
            // stays cancelable.
            if (alert?.Actions?.Count > 0)
            {
                fragment.Cancelable = false;
            }

            fragment.Show(manager, "DefaultDialogFragment");
        }

        protected void PresentSheetDialog(TaskCompletionSource<AlertAction> tcs, Alert alert)
        {
            var activity = (CrossCurrentActivity.Current.Activity as AndroidX.AppCompat.App.AppCompatActivity);

            var fragment = AlertSheetDialogFragment.GetInstance();
            fragment.MessageTitle = alert.Title;
            fragment.Actions = alert.Actions;
            fragment.Tcs = tcs;
            fragment.ShowNow(activity.SupportFragmentManager, "AlertSheetDialogFragment");
        }
    }
}
