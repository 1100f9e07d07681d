namespace CyleRa.Mobile.Models
{
    /// <summary>
    /// A position of the device or a facility, in degrees.
    /// </summary>
    public class Location
    {
        public double lat { get; set; }

        public double lng { get; set; }
    }
}
