using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cylera.Geofence.Common.Model;

namespace Cylera.Geofence.Common.Provider
{
    /// <summary>
    /// The app's geofence settings the fence manager and the fence log read, the fences kept
    /// between refreshes, the device's position, and the manager's log.
    /// </summary>
    public interface IGeofenceGeneralProvider
    {
        int LocationManagerMinDistanceInMeters { get; }

        int ReportLocationMinTimeInSeconds { get; }

        int MaxAllowedDistanceThresholdInMeters { get; }

        int RefreshGeofencesAccuracyInMeters { get; }

        int NearbyGeofencesRadiusInMiles { get; }

        int NearbyGeofencesMaxResultCount { get; }

        /// <summary>
        /// The welcome notification's title, with one {0} slot for the facility's name.
        /// </summary>
        string WelcomeGeofenceNotificationTitle { get; }

        /// <summary>
        /// The welcome notification's text, with one {0} slot for the facility's name.
        /// </summary>
        string WelcomeGeofenceNotificationDescription { get; }

        Task<bool> IsSmartPlayActiveAsync();

        Task<GeoCoordinate> GetCurrentLocationAsync(double accuracyInMeters);

        Task<IList<GeofenceDetails>> GetGeofencesAsync();

        Task SaveGeofencesAsync(IList<GeofenceDetails> geofences);

        void LogEvent(string message);

        void LogException(Exception ex, string className, string methodName);
    }
}
