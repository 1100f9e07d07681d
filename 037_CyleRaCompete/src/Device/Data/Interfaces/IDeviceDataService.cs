/*
 * Live device data source extending the DeviceData list with start and stop control, an update
 * interval, the latest sample, and events for each new sample and for errors.
 */
using System;
using CyleRa.Compete.Device.Data.Models;

#pragma warning disable 067

namespace CyleRa.Compete.Device.Data.Interfaces
{
    public interface IDeviceDataService : IDeviceDataProvider
    {
        event EventHandler<DeviceData> DataUpdated;

        event EventHandler<Exception> DataUpdateError;

        DeviceData LatestData { get; }

        double UpdateInterval { get; set; }

        bool IsUpdatingData { get; }

        void StartUpdatingData();

        void StopUpdatingData();
    }
}
