using System;

namespace CyleRa.Business.Services.Geofence.Qa
{
    /// <summary>
    /// One entry of the geofence test log. The key is the creation time in ticks, so keys sort in
    /// the order the entries were made.
    /// </summary>
    public abstract class GeofenceInfoLog
    {
        public DateTime DateTime { get; set; } = DateTime.Now;
        public double Lat { get; set; }
        public double Lon { get; set; }
        public string SessionKey { get; set; }
        public string Key { get; set; }

        public virtual void GenerateKey()
        {
            Key = DateTime.Ticks.ToString();
        }
    }

    /// <summary>
    /// A geofence the device entered or left.
    /// </summary>
    public abstract class GeofenceLog : GeofenceInfoLog
    {
        public string GeofenceId { get; set; }
        public double Radius { get; set; }
    }

    public class EnterGeofenceLog : GeofenceLog
    {
    }

    public class ExitGeofenceLog : GeofenceLog
    {
    }

    /// <summary>
    /// A position fix, and whether it was sent to the geofence API.
    /// </summary>
    public class UserPositionLog : GeofenceInfoLog
    {
        public bool IsReportedToApi { get; set; }
    }

    /// <summary>
    /// The start of a logging session; the entries of the session carry its key.
    /// </summary>
    public class GeofenceSessionInfoLog : GeofenceInfoLog
    {
    }
}
