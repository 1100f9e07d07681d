/*
 * Receives the rate-app broadcast matched by ActionName and runs whatever ShowRateApp callback is
 * set, doing nothing when none is set.
 */
using Android.Content;
using Android.App;
namespace CyleRa.Droid.RateApp
{
    [BroadcastReceiver(Enabled = true, Exported = true)]
    [IntentFilter(new[] { RateAppBroadcastReceiver.ActionName })]
    public class RateAppBroadcastReceiver : BroadcastReceiver
    {
        public const string ActionName = "com.cylera.android.teetimes.action.RATE_APP";

        public System.Action ShowRateApp { private get; set; }

        public override void OnReceive(Context context, Intent intent)
        {
            ShowRateApp?.Invoke();
        }
    }
}
