namespace CyleRa.SmartPlay.WebApi.Contracts
{
    /// <summary>
    /// Base of a facility location: its name, position and geofence radius.
    /// </summary>
    public class LocationInformation
    {
        public string Name { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public double RadiusMeters { get; set; }
    }
}
