/*
 * Location reaches callers two ways, through one IDeviceLocationListener and through events, and
 * comes either as a stream between StartUpdatingLocation and StopUpdatingLocation or as a single
 * value from RequestLocation, next to CancelLocationRequest.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Compete.Device.Data.Models;
using CyleRa.Compete.Device.Services.DataTypes;

#pragma warning disable 067

namespace CyleRa.Compete.Device.Services.Interfaces
{
    /// <summary>
    /// Provides access to location information (latitude, longitude, altitude) with fine control for desired accuracy.
    /// </summary>
    public interface IDeviceLocationManager : IBaseDeviceServiceManager
    {
        DeviceLocationAccuracy DesiredAccuracy { get; set; }

        double MinimumDisplacement { get; set; }

        /// <summary>
        /// Listener methods receive the manager as their first argument, so one listener can tell
        /// several managers apart.
        /// </summary>
        IDeviceLocationListener Listener { get; set; } 

        event EventHandler<LocationData> LocationUpdated;

        event EventHandler<Exception> LocationUpdateFailed;

        bool IsUpdatingLocation { get; }

        void StartUpdatingLocation();

        void StopUpdatingLocation();

        Task<LocationData> RequestLocation();

        void CancelLocationRequest();
    }
}
