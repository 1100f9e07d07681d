using CyleRa.SmartPlay.WebApi.Contracts;
using Cylera.Mobile.Services.Common.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Cylera.Smart.Play.Model.Providers
{
    /// <summary>
    /// Contract for Smartplay Core WEB API provider to make http request to corresponding resources.
    /// </summary>
    public interface ISmartPlayWebApiProvider
    {
        #region Devices methods

        /// <summary>
        /// Updates Customer Info for given Device Id
        /// </summary>
        Task<HttpQueryResponse> UpdateCustomerInfoForDeviceAsync(string deviceId, Customer customer);

        /// <summary>
        /// Associate Order Ids With Device
        /// </summary>
        Task<HttpQueryResponse> AssociateOrderIdsWithDeviceAsync(string deviceId, List<int> orderIds);

        /// <summary>
        /// Add Position For Device
        /// </summary>
        Task<HttpQueryResponse> AddPositionForDeviceAsync(string deviceId, DevicePosition position);
        #endregion

        #region Orders methods

        /// <summary>
        /// Fetches a single order by its integer id. The id is an int here, while the order API
        /// provider takes order ids as strings.
        /// </summary>
        Task<HttpQueryResponse<Order>> GetOrderAsync(int orderId);
        #endregion

        #region Locations methods

        /// <summary>
        /// Search locations 
        /// </summary>
        Task<HttpQueryResponse<IList<LocationResult>>> SearchLocationsAsync(
            double latitude, double longitude, double radius, int limit, int? channelId = null);

        /// <summary>
        /// Update Delivery Options For Order
        /// </summary>
        Task<HttpQueryResponse<Order>> UpdateDeliveryOptionsForOrderAsync(int orderId, DeliveryOptions deliveryOptions);
        #endregion
    }
}
