using Android.App;
using Android.Content;

namespace CyleRa.Droid.Geofence
{
    /// <summary>
    /// The service that tracks the golfer's position while on a property; it runs in the
    /// foreground from its creation until it is destroyed.
    /// </summary>
    [Service]
    public class DroidLocationTrackerService : Service
    {
        private static bool isRunningInForeground;

        public static bool IsServiceRunningInForeground(Context context) => isRunningInForeground;

        public override void OnCreate()
        {
            base.OnCreate();
            isRunningInForeground = true;
        }

        public override void OnDestroy()
        {
            isRunningInForeground = false;
            base.OnDestroy();
        }
    }
}
