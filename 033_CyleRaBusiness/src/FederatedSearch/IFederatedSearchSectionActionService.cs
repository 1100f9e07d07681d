using CyleRa.Business.Common;

namespace CyleRa.Business.FederatedSearch
{
    public interface IFederatedSearchSectionActionService : IActionService<FederatedSearchItemInSection>
    {
    }
}
