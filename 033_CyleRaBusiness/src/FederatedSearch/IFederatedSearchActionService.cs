using CyleRa.Business.Common;

namespace CyleRa.Business.FederatedSearch
{
    public interface IFederatedSearchActionService : IActionService<FederatedSearchActionServiceResult>
    {
    }
}
