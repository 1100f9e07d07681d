namespace CyleRa.CoursePlay
{
    /// <summary>
    /// A position in degrees as the GPS screens and the location service pass it.
    /// </summary>
    public class GeoCoordinate
    {
        public GeoCoordinate() { }

        public GeoCoordinate(double lat, double lon)
        {
            Lat = lat;
            Lon = lon;
        }

        public double Lat { get; set; }

        public double Lon { get; set; }

        /// <summary>
        /// The name the map page reads the longitude under.
        /// </summary>
        public double Lng => Lon;
    }
}
