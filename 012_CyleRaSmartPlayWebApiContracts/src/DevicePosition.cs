/*
 * A coordinate pair with a required, non-nullable facility id, unlike the nullable one in
 * AddPositionForDeviceRequest.
 */
namespace CyleRa.SmartPlay.WebApi.Contracts
{
    public class DevicePosition
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public long FacilityId { get; set; }
    }
}
