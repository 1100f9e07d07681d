/*
 * A list of DeviceData samples plus a way to empty it.
 */
using System.Collections.Generic;
using CyleRa.Compete.Device.Data.Models;

namespace CyleRa.Compete.Device.Data.Interfaces
{
    public interface IDeviceDataProvider
    {
        IList<DeviceData> Data { get; }

        void ClearData();
    }
}
