namespace CyleRa.Business.FederatedSearch
{
    /// <summary>
    /// The search screen's service; the module registers it for the screen to resolve.
    /// </summary>
    public interface IFederatedSearchService
    {
    }

    public class FederatedSearchService : IFederatedSearchService
    {
    }
}
