/*
 * Carries the integer id of the handicap provider to make primary.
 */
namespace CyleRa.Services.Graph.Abstractions.V1.Requests.Customer
{
    public class SetPrimaryHanidcapProviderRequest
    {
        public int HandicapProviderId { get; set; }
    }
}
