using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.SmartPlay.WebApi.Contracts;

namespace Cylera.Smart.Play.Model.Services.Devices
{
    /// <summary>
    /// Device-side calls that report customer details, position and placed orders for on-course
    /// delivery, plus a search for nearby locations. The channel filter is optional and defaults to
    /// null.
    /// </summary>
    public interface ISmartPlayDevicesService
    {
        /// <summary>
        /// Updates Customer Info For Device
        /// </summary>
        Task UpdateCustomerInformationForDevice(string customerId, string name, string email, string phone, string avatarUrl);

        /// <summary>
        /// Updates Current Position For Device
        /// </summary>
        Task UpdateCurrentPositionForDevice(double latitude, double longitude, long facilityId);

        /// <summary>
        /// Associates Order Id With Device
        /// </summary>
        Task AssociateOrderIdWithDevice(int orderId);

        /// <summary>
        /// Searches Locations
        /// </summary>
        Task<IList<LocationResult>> SearchLocationsAsync(double latitude, double longitude, double radius, int limit, int? channelId = null);
    }
}
