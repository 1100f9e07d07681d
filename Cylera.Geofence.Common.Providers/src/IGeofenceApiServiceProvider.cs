using System.Collections.Generic;
using System.Threading.Tasks;
using Cylera.Geofence.Common.Model;

namespace Cylera.Geofence.Common.Providers
{
    /// <summary>
    /// The geofences near a position, and the device's position reported to a facility.
    /// </summary>
    public interface IGeofenceApiServiceProvider
    {
        Task<IList<GeofenceDetails>> GetNearbyGeofencesAsync(GeoCoordinate geoCoordinate, double radiusInMiles = 100, int maxResultCount = 15);

        Task UpdateCurrentPositionAsync(GeoCoordinate geoCoordinate, long facilityId);
    }
}
