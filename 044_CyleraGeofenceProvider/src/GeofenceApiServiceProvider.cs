/*
 * Adapts a device service's location search and position update calls into geofence operations. A
 * nearby lookup passes the coordinate, radius and result cap straight to the service, drops null
 * results, and maps each remaining one into a GeofenceDetails through the overridable
 * ToGeofenceDetails. Both async calls rethrow a TaskCanceledException from the service as a
 * TimeoutException that keeps it as the inner exception.
 */
using CyleRa.SmartPlay.WebApi.Contracts;
using Cylera.Geofence.Common.Model;
using Cylera.Geofence.Common.Providers;
using Cylera.Smart.Play.Model.Services.Devices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Cylera.Geofence.Provider
{
    public class GeofenceApiServiceProvider : IGeofenceApiServiceProvider
    {
        /// <summary>
        /// Protected, so derived classes that override ToGeofenceDetails can reach the same
        /// service.
        /// </summary>
        protected readonly ISmartPlayDevicesService api;

        public GeofenceApiServiceProvider(ISmartPlayDevicesService api)
        {
            this.api = api;
        }

        /// <summary>
        /// Copies fields one to one with no unit conversion; being virtual, an override changes the
        /// mapping that GetNearbyGeofencesAsync uses.
        /// </summary>
        public virtual GeofenceDetails ToGeofenceDetails(LocationResult locationResult)
        {
            var geofence = new GeofenceDetails()
            {
                DistanceFromFacilityInMiles = locationResult.Distance,
                FacilityId = locationResult.FacilityId,
                FacilityName = locationResult.Name,
                Location = new GeoCoordinate()
                {
                    Latitude = locationResult.Latitude,
                    Longitude = locationResult.Longitude
                },
                RadiusInMeters = locationResult.RadiusMeters
            };

            return geofence;
        }

        public async Task<IList<GeofenceDetails>> GetNearbyGeofencesAsync(GeoCoordinate geoCoordinate, double radiusInMiles = 100, int maxResultCount = 15)
        {
            try
            {
                // The ArgumentNullException escapes unchanged, since the catch handles only
                // TaskCanceledException.
                if (geoCoordinate == null)
                {
                    throw new ArgumentNullException(nameof(geoCoordinate));
                }

                IList<LocationResult> locationResults = await api.SearchLocationsAsync(
                    geoCoordinate.Latitude,
                    geoCoordinate.Longitude,
                    radiusInMiles,
                    maxResultCount);

                // A null list from the service gives an empty list; results [a, null, b] give two
                // geofences, in service order.
                var geofenceDetails = locationResults?
                    .Where(x => x != null)
                    .Select(ToGeofenceDetails).ToList();
                return geofenceDetails ?? new List<GeofenceDetails>();
            }
            catch (TaskCanceledException ex)
            {
                throw new TimeoutException(ex.Message, ex);
            }
        }

        public async Task UpdateCurrentPositionAsync(GeoCoordinate geoCoordinate, long facilityId)
        {
            try
            {
                // geoCoordinate is not checked here, so null fails before the service is called.
                await api.UpdateCurrentPositionForDevice(geoCoordinate.Latitude, geoCoordinate.Longitude, facilityId);
            }
            catch (TaskCanceledException ex)
            {
                throw new TimeoutException(ex.Message, ex);
            }
        }
    }
}
