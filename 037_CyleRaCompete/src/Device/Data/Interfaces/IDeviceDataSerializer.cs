/*
 * Generic byte conversion for any DataItem subtype, chosen through T in both directions.
 */
using CyleRa.Compete.Device.Data.Models;

namespace CyleRa.Compete.Device.Data.Interfaces
{
    public interface IDeviceDataSerializer
    {
        byte[] Serialize<T>(T dataItem) where T : DataItem;

        T Deserialize<T>(byte[] bytes) where T : DataItem;
    }
}
