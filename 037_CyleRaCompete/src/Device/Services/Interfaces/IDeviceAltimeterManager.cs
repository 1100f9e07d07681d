using System;
using CyleRa.Compete.Device.Services.DataTypes;

#pragma warning disable

namespace CyleRa.Compete.Device.Services.Interfaces
{
    /// <summary>
    /// Allows access to information the device's data regarding atmospheric pressure and altitude changes.
    /// </summary>
    /// <remarks>
    /// This should not be mixed with <see cref="IDeviceLocationManager.RequestLocation"/> which provides information
    /// from GPS/Location services. 
    /// </remarks>
    public interface IDeviceAltimeterManager : IBaseDeviceServiceManager
    {
        event EventHandler<double> PressureAltitudeUpdated;

        bool IsUpdatingPressureAltitude { get; }

        /// <summary>
        /// Pair with StopUpdatingPressureAltitude; IsUpdatingPressureAltitude tracks whether
        /// updates are running.
        /// </summary>
        void StartUpdatingPressureAltitude();

        void StopUpdatingPressureAltitude();
    }
}
