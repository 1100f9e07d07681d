namespace CyleRa.CoursePlay.HoleGps.Model
{
    /// <summary>
    /// A latitude and longitude pair in degrees.
    /// </summary>
    public class LatLng
    {
        public LatLng() { }

        public LatLng(double lat, double lng)
        {
            Lat = lat;
            Lng = lng;
        }

        public double Lat { get; set; }

        public double Lng { get; set; }

        public GeoCoordinate GeoCoordinate => new GeoCoordinate(Lat, Lng);
    }
}
