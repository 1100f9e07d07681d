using System;
using CyleRa.Compete.Device.Data.Models;

namespace CyleRa.Compete.Device.Services.Interfaces
{
    /// <summary>
    /// Allows the DeviceLocationService to underlying mobile device manager service to communicate location updates
    /// that were fired onto the "parent" DeviceLocationService.
    /// </summary>
    public interface IDeviceLocationListener
    {
        /// <summary>
        /// The manager is passed in so one listener can serve several managers.
        /// </summary>
        void LocationUpdated(
            IDeviceLocationManager locationManager,
            LocationData location);

        /// <summary>
        /// Failures are delivered here instead of being thrown.
        /// </summary>
        void LocationUpdateFailed(
            IDeviceLocationManager locationManager,
            Exception error);
    }
}
