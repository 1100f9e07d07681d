using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using Cylera.Geofence.Common.Model;
using Cylera.Geofence.Common.Provider;
using CyleRa.Business.Service;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Business.Services.SmartPlay;
using Plugin.Geolocator;
using SolreZo.AppConfig;

namespace CyleRa.Business.Services.Geofence
{
    /// <summary>
    /// Geofence settings from the app config's GeoFence section; its defaults stand while no
    /// config is loaded. The fences of the last refresh are kept in the local cache.
    /// </summary>
    public class GeofenceGeneralProvider : IGeofenceGeneralProvider
    {
        private const string GeofencesCacheKey = "GeofenceGeneralProvider.Geofences";

        protected virtual GeoFenceConfig Config => AppConfigService.Configs?.GeoFence ?? new GeoFenceConfig();

        protected virtual IBlobCache Cache => BlobCache.LocalMachine;

        public int LocationManagerMinDistanceInMeters => Config.LocationManagerMinDistanceInMeters;

        public int ReportLocationMinTimeInSeconds => Config.ReportLocationMinTimeInSeconds;

        public int MaxAllowedDistanceThresholdInMeters => Config.MaxAllowedDistanceThresholdInMeters;

        public int RefreshGeofencesAccuracyInMeters => Config.RefreshGeofencesAccuracyInMeters;

        public int NearbyGeofencesRadiusInMiles => Config.NearbyGeofencesRadiusInMiles;

        public int NearbyGeofencesMaxResultCount => Config.NearbyGeofencesMaxResultCount;

        public string WelcomeGeofenceNotificationTitle => Config.WelcomeGeofenceNotificationTitle;

        public string WelcomeGeofenceNotificationDescription => Config.WelcomeGeofenceNotificationDescription;

        public Task<bool> IsSmartPlayActiveAsync() => Task.FromResult(SmartPlayUtil.IsSmartPlayEnabled);

        public async Task<GeoCoordinate> GetCurrentLocationAsync(double accuracyInMeters)
        {
            var locator = CrossGeolocator.Current;
            locator.DesiredAccuracy = accuracyInMeters;
            var position = await locator.GetPositionAsync(TimeSpan.FromSeconds(30));
            return position == null ? null : new GeoCoordinate { Latitude = position.Latitude, Longitude = position.Longitude };
        }

        public async Task<IList<GeofenceDetails>> GetGeofencesAsync()
        {
            try
            {
                return await Cache.GetObject<List<GeofenceDetails>>(GeofencesCacheKey);
            }
            catch (KeyNotFoundException)
            {
                return new List<GeofenceDetails>();
            }
        }

        public async Task SaveGeofencesAsync(IList<GeofenceDetails> geofences)
        {
            await Cache.InsertObject(GeofencesCacheKey, new List<GeofenceDetails>(geofences));
        }

        public void LogEvent(string message)
        {
            System.Diagnostics.Debug.WriteLine(message);
        }

        public void LogException(Exception ex, string className, string methodName)
        {
            ExceptionService.LogException(ex, className, methodName);
        }
    }
}
