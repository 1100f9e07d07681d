using System;
using System.Collections.Generic;
using System.Threading;
using CyleRa.Compete.Device.Data.Interfaces;
using CyleRa.Compete.Device.Data.Models;
using CyleRa.Compete.Device.Services.Interfaces;

namespace CyleRa.Compete.Device.Services.Services
{
    /// <summary>
    /// Listens to the location and movement managers, puts each reading into the aggregator and,
    /// every UpdateInterval seconds while updating, takes one combined DeviceData from it.
    /// </summary>
    public class DeviceDataService : IDeviceDataService, IDeviceLocationListener, IDeviceMovementListener, IDisposable
    {
        private Timer timer;

        protected ISensorDataAggregator Aggregator { get; }
        protected IDeviceLocationManager LocationManager { get; }
        protected IDeviceMovementManager MovementManager { get; }

        public event EventHandler<DeviceData> DataUpdated;

        public event EventHandler<Exception> DataUpdateError;

        public DeviceDataService(ISensorDataAggregator aggregator, IDeviceLocationManager locationManager, IDeviceMovementManager movementManager)
        {
            Aggregator = aggregator ?? throw new ArgumentNullException(nameof(aggregator));
            LocationManager = locationManager ?? throw new ArgumentNullException(nameof(locationManager));
            MovementManager = movementManager ?? throw new ArgumentNullException(nameof(movementManager));
        }

        public DeviceData LatestData { get; protected set; }

        public double UpdateInterval { get; set; } = 1.0;

        public bool IsUpdatingData { get; protected set; }

        public IList<DeviceData> Data => Aggregator.Data;

        public void ClearData() => Aggregator.ClearData();

        public void StartUpdatingData()
        {
            if (IsUpdatingData) return;

            IsUpdatingData = true;
            LocationManager.Listener = this;
            MovementManager.Listener = this;
            LocationManager.StartUpdatingLocation();
            MovementManager.StartUpdatingMovement();

            var period = TimeSpan.FromSeconds(UpdateInterval > 0 ? UpdateInterval : 1.0);
            timer = new Timer(_ => AggregateData(), null, period, period);
        }

        public void StopUpdatingData()
        {
            if (!IsUpdatingData) return;

            IsUpdatingData = false;
            timer?.Dispose();
            timer = null;
            LocationManager.StopUpdatingLocation();
            MovementManager.StopUpdatingMovement();
        }

        public void Dispose() => StopUpdatingData();

        protected void AggregateData()
        {
            if (Aggregator.TryAggregateSensorData(out var deviceData))
            {
                LatestData = deviceData;
                DataUpdated?.Invoke(this, deviceData);
            }
        }

        public void LocationUpdated(IDeviceLocationManager locationManager, LocationData location)
        {
            Aggregator.PutSensorData(location);
        }

        public void LocationUpdateFailed(IDeviceLocationManager locationManager, Exception error)
        {
            DataUpdateError?.Invoke(this, error);
        }

        public void MovementUpdated(IDeviceMovementManager movementManager, MovementData movement)
        {
            Aggregator.PutSensorData(movement);
        }

        public void MovementUpdateFailed(IDeviceMovementManager movementManager, Exception error)
        {
            DataUpdateError?.Invoke(this, error);
        }
    }
}
