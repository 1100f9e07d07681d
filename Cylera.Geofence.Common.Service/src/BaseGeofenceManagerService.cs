using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Cylera.Geofence.Common.Model;
using Cylera.Geofence.Common.Provider;
using Cylera.Geofence.Common.Providers;

namespace Cylera.Geofence.Common.Service
{
    /// <summary>
    /// The fence manager as the platform drives it: the transitions it reports and the positions
    /// it tracks.
    /// </summary>
    public interface IGeofenceManagerService
    {
        void OnEnterGeofence(string geofenceId);

        void OnExitGeofence(string geofenceId);

        void ReportUserGeoLocation(GeofenceDetails geofence, GeoCoordinate position, bool force = false);
    }

    /// <summary>
    /// Keeps the registered fences, turns the platform's transitions into the fences entered and
    /// left, and reports the tracked position inside a fence. The platform registers the fences
    /// and runs the tracking.
    /// </summary>
    public abstract class BaseGeofenceManagerService : IGeofenceManagerService
    {
        /// <summary>
        /// The id of the fence around the position of the last refresh.
        /// </summary>
        public const string GlobalGeofenceId = "GlobalGeofence";

        protected readonly IGeofenceApiServiceProvider apiServiceProvider;

        protected readonly IGeofenceGeneralProvider generalProvider;

        protected BaseGeofenceManagerService(IGeofenceApiServiceProvider apiServiceProvider, IGeofenceGeneralProvider generalProvider)
        {
            this.apiServiceProvider = apiServiceProvider;
            this.generalProvider = generalProvider;
        }

        protected abstract void RegisterGeofences(IList<GeofenceDetails> geofences);

        protected abstract void UnregisterGeofences();

        protected abstract void StarTrackingLocation(GeofenceDetails geofence);

        protected abstract void StopTrackingLocation(GeofenceDetails geofence);

        protected virtual void DidEnterGeofence(GeofenceDetails geofence)
        {
        }

        protected virtual void DidExitGeofence(GeofenceDetails geofence)
        {
        }

        protected virtual void DidReportPositionUpdate(GeofenceDetails geofence, GeoCoordinate position, bool forced)
        {
        }

        public virtual void OnEnterGeofence(string geofenceId)
        {
            Task.Run(async () =>
            {
                var geofence = await FindGeofenceAsync(geofenceId);
                if (geofence == null)
                {
                    return;
                }
                if (!geofence.IsGlobal)
                {
                    StarTrackingLocation(geofence);
                }
                DidEnterGeofence(geofence);
            });
        }

        public virtual void OnExitGeofence(string geofenceId)
        {
            Task.Run(async () =>
            {
                var geofence = await FindGeofenceAsync(geofenceId);
                if (geofence == null)
                {
                    return;
                }
                if (!geofence.IsGlobal)
                {
                    StopTrackingLocation(geofence);
                }
                DidExitGeofence(geofence);
            });
        }

        /// <summary>
        /// Reports the position to the fence's facility.
        /// </summary>
        public virtual void ReportUserGeoLocation(GeofenceDetails geofence, GeoCoordinate position, bool force = false)
        {
            Task.Run(async () =>
            {
                try
                {
                    await apiServiceProvider.UpdateCurrentPositionAsync(position, geofence.FacilityId);
                    DidReportPositionUpdate(geofence, position, force);
                }
                catch (Exception ex)
                {
                    generalProvider.LogException(ex, nameof(BaseGeofenceManagerService), nameof(ReportUserGeoLocation));
                }
            });
        }

        /// <summary>
        /// Keeps the fences for the transitions to come and registers them with the platform.
        /// </summary>
        protected virtual async Task SaveGeofencesAsync(IList<GeofenceDetails> geofences)
        {
            await generalProvider.SaveGeofencesAsync(geofences);
            RegisterGeofences(geofences);
        }

        /// <summary>
        /// Adds the fence around the current position, as wide as the nearby search: leaving it
        /// means the nearby fences are to be searched again.
        /// </summary>
        protected virtual IList<GeofenceDetails> AttachGlobalGeofenceToList(IList<GeofenceDetails> geofences, GeoCoordinate currentLocation)
        {
            geofences.Add(new GeofenceDetails
            {
                Id = GlobalGeofenceId,
                IsGlobal = true,
                Location = currentLocation,
                RadiusInMeters = generalProvider.NearbyGeofencesRadiusInMiles * 1609.344,
            });
            return geofences;
        }

        protected virtual string GetWelcomeTitleFormatted(GeofenceDetails geofence)
            => string.Format(generalProvider.WelcomeGeofenceNotificationTitle ?? string.Empty, geofence.FacilityName);

        protected virtual string GetWelcomeTextFormatted(GeofenceDetails geofence)
            => string.Format(generalProvider.WelcomeGeofenceNotificationDescription ?? string.Empty, geofence.FacilityName);

        protected virtual async Task<GeofenceDetails> FindGeofenceAsync(string geofenceId)
        {
            var geofences = await generalProvider.GetGeofencesAsync();
            return geofences?.FirstOrDefault(x => x.Id == geofenceId);
        }
    }
}
