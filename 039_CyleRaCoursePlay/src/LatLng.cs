namespace CyleRa.CoursePlay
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
    }
}
