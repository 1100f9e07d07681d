/*
 * Common abstract base for sensor readings, which inherits the UTC construction timestamp.
 */
namespace CyleRa.Compete.Device.Data.Models
{
    public abstract class SensorData : DataItem
    {
        protected SensorData() {
        }
    }
}
