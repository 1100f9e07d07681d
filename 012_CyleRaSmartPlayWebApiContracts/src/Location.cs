/*
 * Adds a facility id to the members inherited from LocationInformation.
 */
namespace CyleRa.SmartPlay.WebApi.Contracts
{
    public class Location : LocationInformation
    {
        public long FacilityId { get; set; }
    }
}
