/*
 * Gives the debug analytics log base class its Android display: each message passed to ShowToast
 * appears as a short toast on the application context.
 */
using Android.App;
using Android.Widget;
using CyleRa.Compete.Services.Analytics.Developer;

namespace CyleRa.Compete.Droid.Services.DebugAnalytics.Developer
{
    public class AnalyticsDebugLogsService : BaseAnalyticsDebugLogsService
    {
        protected override void ShowToast(string message)
        {
            Toast.MakeText(Application.Context, message, ToastLength.Short).Show();
        }
    }
}
