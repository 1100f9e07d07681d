namespace Cylera.Geofence.Common.Provider
{
    /// <summary>
    /// The app's geofence settings the fence manager and the fence log read.
    /// </summary>
    public interface IGeofenceGeneralProvider
    {
        int LocationManagerMinDistanceInMeters { get; }

        int ReportLocationMinTimeInSeconds { get; }

        int MaxAllowedDistanceThresholdInMeters { get; }
    }
}
