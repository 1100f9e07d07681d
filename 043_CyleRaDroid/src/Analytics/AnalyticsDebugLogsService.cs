/*
 * Shows a developer-mode analytics debug message as a short Android toast, using the application
 * context rather than any activity.
 */
using Android.App;
using Android.Widget;
using CyleRa.Business.AppDebug.DeveloperMode;

namespace CyleRa.Droid.Analytics
{
    public class AnalyticsDebugLogsService : BaseAnalyticsDebugLogsService
    {
        protected override void ShowToast(string message)
        {
            Toast.MakeText(Application.Context, message, ToastLength.Short).Show();
        }
    }
}
