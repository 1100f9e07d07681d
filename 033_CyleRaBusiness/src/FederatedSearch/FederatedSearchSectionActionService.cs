/*
 * Specializes the shared ActionService base for FederatedSearchItemInSection payloads, which
 * FederatedSearchSection sends on selection.
 */
using CyleRa.Business.Common;

namespace CyleRa.Business.FederatedSearch
{
    public class FederatedSearchSectionActionService : ActionService<FederatedSearchItemInSection>, IFederatedSearchSectionActionService
    {
        public FederatedSearchSectionActionService() { }
    }
}
