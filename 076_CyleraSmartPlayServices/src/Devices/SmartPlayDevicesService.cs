using Cylera.Mobile.Services.Common;
using Cylera.Mobile.Services.Common.Providers;
using Cylera.Smart.Play.Model.Providers;
using Cylera.Smart.Play.Model.Services.Devices;
using CyleRa.SmartPlay.WebApi.Contracts;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LocationResult = CyleRa.SmartPlay.WebApi.Contracts.LocationResult;

namespace Cylera.Smart.Play.Services.Devices
{
    /// <summary>
    /// Represents the service to manage devices
    /// </summary>
    /// <seealso cref="Cylera.Smart.Play.Model.Services.Devices.ISmartPlayDevicesService" />
    public class SmartPlayDevicesService : ISmartPlayDevicesService
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SmartPlayDevicesService"/> class.
        /// </summary>
        /// <param name="webApiProvider">The web API provider.</param>
        /// <param name="channelIdProvider">The channel identifier provider.</param>
        /// <param name="generalProvider">The general provider.</param>
        /// <exception cref="System.ArgumentNullException">
        /// webApiProvider
        /// or
        /// channelIdProvider
        /// or
        /// generalProvider
        /// </exception>
        public SmartPlayDevicesService(ISmartPlayWebApiProvider webApiProvider,
            IChannelIdProvider channelIdProvider, IGnGeneralProvider generalProvider)
        {
            this.webApiProvider = webApiProvider ?? throw new ArgumentNullException(nameof(webApiProvider));
            this.channelIdProvider = channelIdProvider ?? throw new ArgumentNullException(nameof(channelIdProvider));
            this.generalProvider = generalProvider ?? throw new ArgumentNullException(nameof(generalProvider));
        }

        #endregion Constructors

        #region Protected Fields

        protected readonly ISmartPlayWebApiProvider webApiProvider;
        protected readonly IChannelIdProvider channelIdProvider;
        protected readonly IGnGeneralProvider generalProvider;

        #endregion Protected Fields

        #region Public Methods

        /// <summary>
        /// Updates the customer information for device.
        /// </summary>
        /// <param name="customerId">The customer identifier.</param>
        /// <param name="name">The name.</param>
        /// <param name="email">The email.</param>
        /// <param name="phone">The phone.</param>
        /// <param name="avatarUrl">The avatar URL.</param>
        public virtual async Task UpdateCustomerInformationForDevice(string customerId, string name, string email, string phone, string avatarUrl)
        {
            // Every call sends the device guid from the general provider, so the backend links
            // customer, position and orders to this device.
            var guid = await generalProvider.GetDeviceGuid();
            await this.webApiProvider.UpdateCustomerInfoForDeviceAsync(guid, new Customer
            {
                AvatarUrl = avatarUrl,
                Name = name,
                CustomerId = customerId,
                Email = email,
                Phone = phone
            });
        }

        /// <summary>
        /// Updates the current position for device.
        /// </summary>
        /// <param name="latitude">The latitude.</param>
        /// <param name="longitude">The longitude.</param>
        /// <param name="facilityId">The facility identifier.</param>
        public virtual async Task UpdateCurrentPositionForDevice(double latitude, double longitude, long facilityId)
        {
            var guid = await generalProvider.GetDeviceGuid();
            await this.webApiProvider.AddPositionForDeviceAsync(guid, new DevicePosition
            {
                Latitude = latitude,
                Longitude = longitude,
                FacilityId = facilityId
            });
        }

        /// <summary>
        /// Associates the order identifier with the device.
        /// </summary>
        /// <param name="orderId">The order identifier.</param>
        public virtual async Task AssociateOrderIdWithDevice(int orderId)
        {
            var guid = await generalProvider.GetDeviceGuid();
            // The backend call takes a list, so one order id is wrapped in a single-item list.
            await this.webApiProvider.AssociateOrderIdsWithDeviceAsync(guid, new List<int> { orderId });
        }

        /// <summary>
        /// Searches the locations asynchronous.
        /// </summary>
        /// <param name="latitude">The latitude.</param>
        /// <param name="longitude">The longitude.</param>
        /// <param name="radius">The radius.</param>
        /// <param name="limit">The limit.</param>
        /// <param name="channelId">The channel identifier.</param>
        /// <returns>Task&lt;IList&lt;LocationResult&gt;&gt;.</returns>
        public virtual async Task<IList<LocationResult>> SearchLocationsAsync(
            double latitude,
            double longitude,
            double radius,
            int limit,
            int? channelId = null)
        {
            // Without an explicit channel id, the provider's string channel id is parsed; a
            // non-numeric value throws FormatException here.
            var response = await this.webApiProvider.SearchLocationsAsync(latitude, longitude, radius, limit,
                channelId ?? int.Parse(this.channelIdProvider.ChannelId));
            // Converts a failed response into an exception, so a returned result always comes from
            // a successful call.
            response.ThrowException();
            return response.Result;
        }

        #endregion Public Methods
    }
}
