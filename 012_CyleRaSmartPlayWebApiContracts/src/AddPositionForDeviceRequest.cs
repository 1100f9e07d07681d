/*
 * Carries a latitude and longitude for a device, plus a facility id that may stay null.
 */
namespace CyleRa.SmartPlay.WebApi.Contracts
{
    public class AddPositionForDeviceRequest
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public long? FacilityId { get; set; } = null;
    }
}
