/*
 * Declares the HTTP calls for updating devices, reading and changing orders and searching
 * locations as a Refit interface. Refit builds the implementation, fills each {deviceId} or
 * {orderId} placeholder from the parameter of the same name, and serializes the [Body] parameter
 * as the request body. Each call returns a task of a response wrapper for callers to await.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Refit;
using CyleRa.SmartPlay.WebApi.Contracts;
using System.Collections.Generic;

namespace CyleRa.SmartPlay.WebApi.Interfaces.WelveVel
{
    public interface IWelveVel
    {
        [Post("/api/v1/devices/{deviceId}")]
        Task<BaseResponse> UpdateInfoForDevice(string deviceId, [Body] DeviceUpdateInfo deviceInfo);

        [Post("/api/v1/devices/{deviceId}/positions")]
        Task<BaseResponse> AddPositionForDevice(string deviceId, [Body] DevicePosition position);

        [Post("/api/v1/devices/{deviceId}/customer")]
        Task<BaseResponse> UpdateCustomerInfoForDevice(string deviceId, [Body] Customer customer);

        [Post("/api/v1/devices/{deviceId}/messagingMetadata")]
        Task<BaseResponse> UpdateMessagingMetadataForDevice(string deviceId, [Body] MessagingMetadata messagingMetadata);

        /// <summary>
        /// The list is the whole request body, so it goes out as a bare JSON array of order ids.
        /// </summary>
        [Post("/api/v1/devices/{deviceId}/orders")]
        Task<BaseResponse> AssociateOrderIdsWithDevice(string deviceId, [Body] List<int> orderIds);

        [Get("/api/v1/orders/{orderId}")]
        Task<ResultResponse<Order>> GetOrder(int orderId);

        [Post("/api/v1/orders/{orderId}/deliveryOptions")]
        Task<ResultResponse<Order>> UpdateDeliveryOptionsForOrder(int orderId, [Body] DeliveryOptions deliveryOptions);

        /// <summary>
        /// latitude, longitude, radius, limit and channelId match no placeholder, so Refit sends
        /// them as query-string parameters.
        /// </summary>
        [Get("/api/v1/locations")]
        Task<ResultsResponse<LocationResult>> SearchLocations(double latitude, double longitude, double? radius, int? limit, int? channelId);

        [Get("/api/v1/locations/fenced")]
        Task<ResultsResponse<LocationResult>> GetLocationsFencingPosition(double latitude, double longitude);
    }
}
