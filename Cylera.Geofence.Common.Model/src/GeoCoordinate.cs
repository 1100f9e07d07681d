namespace Cylera.Geofence.Common.Model
{
    public class GeoCoordinate
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }
}
