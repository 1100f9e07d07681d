/*
 * Holds a federated search section in a settable property to meet the section data provider
 * interface.
 */
using CyleRa.Business.Common;
using CyleRa.Business.FederatedSearch;
using CyleRa.Droid.Base;

namespace CyleRa.Droid.Views.FederatedSearch.Providers
{
    public class FederatedSearchSectionDataProvider : IFederatedSearchSectionDataProvider
    {
        public FederatedSearchSection Section { get; set; }
    }
}
