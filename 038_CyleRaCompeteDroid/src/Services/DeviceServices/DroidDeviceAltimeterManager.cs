/*
 * Feeds barometric pressure from the device's default pressure sensor into the shared altimeter
 * base class. The constructor looks up the sensor manager from the current app context and then
 * the pressure sensor. IsAvailable is false when no sensor is found. While the listener is
 * registered, each sensor event replaces LastAltimeterPressure with its first value converted to
 * millibars. Authorization is always reported and completed as Authorized, with no prompt.
 */
using System;
using System.Linq;
using Android.Hardware;
using CyleRa.Compete.Device.Services.DataTypes;
using CyleRa.Compete.Device.Services.Managers;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.Droid.Library;
using CyleRa.Compete.Library;
using CyleRa.Compete.Services.Weather.Interfaces;
using Plugin.CurrentActivity;

namespace CyleRa.Compete.Droid.Services.DeviceServices
{
    public class DroidDeviceAltimeterManager : BaseDeviceAltimeterManager
    {
        #region Protected Properties

        protected SensorListener Listener { get; }
        protected SensorManager Manager { get; }
        protected Sensor Sensor { get; }

        #endregion

        public DroidDeviceAltimeterManager(IWeatherService weatherService, IDeviceLocationManager locationManager) : base(weatherService, locationManager)
        {
            // One listener instance is created up front, so the same object can later be
            // unregistered. It forwards every event to PressureSensorUpdateHandler.
            this.Listener = new SensorListener
            {
                SensorChanged = this.PressureSensorUpdateHandler
            };
            // Either the manager or the sensor can end up null. When the manager is null, start
            // and stop do nothing.
            this.Manager = CrossCurrentActivity.Current.AppContext?.GetSystemService(Android.Content.Context.SensorService) as SensorManager;
            this.Sensor = this.Manager?.GetDefaultSensor(SensorType.Pressure);
        }

        #region BaseDeviceServiceManager

        public override bool IsAvailable => this.Sensor != null;

        public override AuthorizationStatus AuthorizationStatus => AuthorizationStatus.Authorized;

        protected override void RequestServiceAuthorization(AuthorizationType authorizationType)
        {
            // Completes the request at once, so anyone waiting on authorization continues without
            // a prompt.
            this.CompleteAuthorizationRequest(AuthorizationStatus.Authorized);
        }

        #endregion

        #region BaseDeviceAltimeterManager

        protected override void StartAltimeterUpdates()
        {
            this.Manager?.RegisterListener(this.Listener, this.Sensor, SensorDelay.Normal);
        }

        protected override void StopAltimeterUpdates()
        {
           this.Manager?.UnregisterListener(this.Listener, this.Sensor);
        }

        protected void PressureSensorUpdateHandler(SensorEvent e)
        {
            // A null event or null values array yields null. An empty array yields 0, because
            // FirstOrDefault on floats returns 0 before the cast.
            var value = (double?)e?.Values?.FirstOrDefault();
            if (value != null)
            {
                // Conversion is applied only when a reading exists.
                value = Units.HectopascalToMillibar(value.Value);
            }

            // Null is stored too, so an event without values clears the previous pressure.
            this.LastAltimeterPressure = value;
        }

        #endregion
    }
}
