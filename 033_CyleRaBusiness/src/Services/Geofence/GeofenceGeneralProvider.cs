using Cylera.Geofence.Common.Provider;
using CyleRa.Business.Services.AppConfig;
using SolreZo.AppConfig;

namespace CyleRa.Business.Services.Geofence
{
    /// <summary>
    /// Geofence settings from the app config's GeoFence section; its defaults stand while no
    /// config is loaded.
    /// </summary>
    public class GeofenceGeneralProvider : IGeofenceGeneralProvider
    {
        protected virtual GeoFenceConfig Config => AppConfigService.Configs?.GeoFence ?? new GeoFenceConfig();

        public int LocationManagerMinDistanceInMeters => Config.LocationManagerMinDistanceInMeters;

        public int ReportLocationMinTimeInSeconds => Config.ReportLocationMinTimeInSeconds;

        public int MaxAllowedDistanceThresholdInMeters => Config.MaxAllowedDistanceThresholdInMeters;
    }
}
