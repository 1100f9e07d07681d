/*
 * Holds one position fix. A negative horizontal or vertical accuracy marks the coordinate or the
 * altitude as invalid, while zero or more counts as valid.
 */
using CyleRa.Compete.Library;

namespace CyleRa.Compete.Device.Data.Models
{
    public class LocationData : SensorData
    {
        public Coordinate Coordinate { get; set; }
        public double Speed { get; set; }
        public double Altitude { get; set; }
        public double HorizontalAccuracy { get; set; }
        public double VerticalAccuracy { get; set; }

        public bool IsCoordinateValid => HorizontalAccuracy >= 0;
        public bool IsAltitudeValid => VerticalAccuracy >= 0;
    }
}
