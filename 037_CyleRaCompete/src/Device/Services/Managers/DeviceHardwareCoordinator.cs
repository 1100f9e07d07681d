/*
 * Switches three device services between two sampling profiles in a single call. CoursePlay sets
 * the data service and movement manager to an interval of 0.05 (1.0 / 20) and asks for
 * navigation-grade location accuracy. Every other usage level sets an interval of 1.0 and
 * kilometer accuracy. The constructor rejects null dependencies, so SetUsageLevel never needs to
 * check them.
 */
using System;
using CyleRa.Compete.Device.Data.Interfaces;
using CyleRa.Compete.Device.Data.Util;
using CyleRa.Compete.Device.Services.Interfaces;

namespace CyleRa.Compete.Device.Services.Managers
{
    public class DeviceHardwareCoordinator
    {
        private const int SamplingRateLow = 1;
        private const int SamplingRateHigh = 20;

        protected IDeviceDataService DeviceDataService { get; }
        protected IDeviceLocationManager LocationManager { get; }
        protected IDeviceMovementManager MovementManager { get; }

        public DeviceHardwareCoordinator(IDeviceDataService deviceDataService,
                                         IDeviceLocationManager locationManager,
                                         IDeviceMovementManager movementManager)
        {
            // Throw expressions fail construction immediately with the parameter's name rather
            // than at the first SetUsageLevel call.
            DeviceDataService = deviceDataService ?? throw new ArgumentNullException(nameof(deviceDataService));
            LocationManager = locationManager ?? throw new ArgumentNullException(nameof(locationManager));
            MovementManager = movementManager ?? throw new ArgumentNullException(nameof(movementManager));
        }

        public void SetUsageLevel(HardwareUsageType usageLevel)
        {
            if (usageLevel == HardwareUsageType.CoursePlay)
            {
                // The 1.0 literal forces floating-point division; integer 1 / 20 would give 0.
                double interval = 1.0 / SamplingRateHigh;
                DeviceDataService.UpdateInterval = interval;
                MovementManager.UpdateInterval = interval;
                // Assigned directly rather than through ReplaceDesiredAccuracy, so no earlier
                // value is pushed for RestoreDesiredAccuracy to return to.
                LocationManager.DesiredAccuracy = DeviceLocationAccuracy.BestForNavigation;
            }
            else
            {
                // Any level other than CoursePlay ends up here: 1.0 / 1 gives an interval of 1.0.
                double interval = 1.0 / SamplingRateLow;
                DeviceDataService.UpdateInterval = interval;
                MovementManager.UpdateInterval = interval;
                LocationManager.DesiredAccuracy = DeviceLocationAccuracy.Kilometer;
            }
        }
    }
}
