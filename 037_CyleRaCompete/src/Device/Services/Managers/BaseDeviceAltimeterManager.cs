using System;
using System.Threading.Tasks;
using CyleRa.Compete.Device.Services.DataTypes;
using CyleRa.Compete.Device.Services.Interfaces;
using CyleRa.Compete.Services.Weather.Interfaces;

namespace CyleRa.Compete.Device.Services.Managers
{
    /// <summary>
    /// The common part of the altimeters: the platform supplies raw pressure readings (millibar)
    /// through LastAltimeterPressure; this class calibrates against the sea-level pressure of the
    /// weather at the device's location and reports the altitude in meters.
    /// </summary>
    public abstract class BaseDeviceAltimeterManager : BaseDeviceServiceManager, IDeviceAltimeterManager
    {
        private double? lastAltimeterPressure;

        protected IWeatherService WeatherService { get; }
        protected IDeviceLocationManager LocationManager { get; }

        /// <summary>
        /// The sea-level pressure (millibar) of the last calibration; null until one succeeds.
        /// </summary>
        protected double? SealevelPressure { get; set; }

        protected BaseDeviceAltimeterManager(IWeatherService weatherService, IDeviceLocationManager locationManager)
        {
            WeatherService = weatherService ?? throw new ArgumentNullException(nameof(weatherService));
            LocationManager = locationManager ?? throw new ArgumentNullException(nameof(locationManager));
        }

        public override AuthorizationType PreferredAuthorization => AuthorizationType.WhenInUse;

        public event EventHandler<double> PressureAltitudeUpdated;

        public bool IsUpdatingPressureAltitude { get; protected set; }

        /// <summary>
        /// The latest pressure reading (millibar); each reading is reported as an altitude once
        /// the calibration is known.
        /// </summary>
        protected double? LastAltimeterPressure
        {
            get => lastAltimeterPressure;
            set
            {
                lastAltimeterPressure = value;
                ReportAltitude();
            }
        }

        public void StartUpdatingPressureAltitude()
        {
            if (IsUpdatingPressureAltitude)
            {
                return;
            }

            PerformOperation(() =>
            {
                IsUpdatingPressureAltitude = true;
                StartAltimeterUpdates();
                Task.Run(CalibrateAsync);
            });
        }

        public void StopUpdatingPressureAltitude()
        {
            if (IsUpdatingPressureAltitude)
            {
                StopAltimeterUpdates();
                IsUpdatingPressureAltitude = false;
            }
        }

        protected abstract void StartAltimeterUpdates();

        protected abstract void StopAltimeterUpdates();

        /// <summary>
        /// Reads the sea-level pressure of the current conditions at the device's location; a
        /// failed lookup leaves the earlier calibration.
        /// </summary>
        protected virtual async Task CalibrateAsync()
        {
            try
            {
                var location = await LocationManager.RequestLocation();
                if (location == null || !location.IsCoordinateValid)
                {
                    return;
                }

                var weather = await WeatherService.GetCurrentConditions(location.Coordinate);
                if (weather != null && weather.SealevelPressure > 0)
                {
                    SealevelPressure = weather.SealevelPressure;
                    ReportAltitude();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The international barometric formula: h = 44330 * (1 - (p / p0)^(1 / 5.255)) meters.
        /// </summary>
        protected virtual void ReportAltitude()
        {
            var pressure = lastAltimeterPressure;
            var sealevel = SealevelPressure;
            if (!IsUpdatingPressureAltitude || pressure == null || sealevel == null)
            {
                return;
            }

            var altitude = 44330.0 * (1.0 - Math.Pow(pressure.Value / sealevel.Value, 1.0 / 5.255));
            PressureAltitudeUpdated?.Invoke(this, altitude);
        }
    }
}
