/*
 * Holds fixed settings for the geofence position check: a work name and intervals in milliseconds,
 * 60000 (one minute) and 10000 (ten seconds).
 */
namespace CyleRa.Droid.Geofence.Util
{
    public static class GeofenceSettings
    {
        public static string GeofenceCheckPositionWorkName => "geofence_check_position_work";

        public static long GeofenceCheckPositionMillisInterval => 60000;
        
        public static long GeofenceCheckPositionMillisFastestInterval => 10000;
    }
}
