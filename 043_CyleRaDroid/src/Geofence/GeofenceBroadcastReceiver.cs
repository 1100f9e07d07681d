/*
 * Hands every geofence broadcast straight to GeofenceTransitionsJobIntentService's work queue, so
 * the intent is handled as background work instead of inside OnReceive.
 */
using Android.App;
using Android.Content;
using Android.OS;

namespace CyleRa.Droid.Geofence
{
    [BroadcastReceiver(Enabled = true, Exported = false)]
    public class GeofenceBroadcastReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            GeofenceTransitionsJobIntentService.EnqueueWork(context, intent);
        }
    }
}
