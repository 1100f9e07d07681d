/*
 * Groups one timestamped reading of device attitude, acceleration and rotation into a sensor
 * sample.
 */
using CyleRa.Compete.Library;

namespace CyleRa.Compete.Device.Data.Models
{
    public class MovementData : SensorData
    {
        public Attitude Attitude { get; set; }
        public Acceleration Acceleration { get; set; }
        public Rotation Rotation { get; set; }
    }
}
