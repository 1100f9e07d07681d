/*
 * Takes SensorData pieces through PutSensorData and yields a combined DeviceData when
 * TryAggregateSensorData returns true.
 */
using CyleRa.Compete.Device.Data.Models;

namespace CyleRa.Compete.Device.Data.Interfaces
{
    public interface ISensorDataAggregator : IDeviceDataProvider
    {
        void PutSensorData(SensorData deviceData);

        bool TryAggregateSensorData(out DeviceData deviceData);
    }
}
