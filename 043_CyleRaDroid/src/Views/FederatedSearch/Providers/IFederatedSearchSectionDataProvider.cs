/*
 * Lets an implementer carry a settable federated search section.
 */
using CyleRa.Business.FederatedSearch;

namespace CyleRa.Droid.Views.FederatedSearch.Providers
{
    public interface IFederatedSearchSectionDataProvider
    {
        FederatedSearchSection Section { get; set; }
    }
}
