/*
 * A Location with a Distance value attached; no unit is set here.
 */
namespace CyleRa.SmartPlay.WebApi.Contracts
{
    public class LocationResult : Location
    {
        public double Distance { get; set; }
    }
}
