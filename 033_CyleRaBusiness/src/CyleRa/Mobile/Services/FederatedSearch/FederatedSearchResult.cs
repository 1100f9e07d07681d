using CyleRa.Business.FederatedSearch;
using CyleRa.Mobile.Models;

namespace CyleRa.Mobile.Services.FederatedSearch
{
    /// <summary>
    /// A course or place found for the searched text, with the filters last used for it. Id and
    /// Title are those of the geo search hit.
    /// </summary>
    public class FederatedSearchResult
    {
        public FederatedSearchResultType Type { get; set; }

        public GeoSearchHit Location { get; set; }

        public string FiltersQuery { get; set; }

        public string Id => Location?.id;

        public string Title => Location?.title;
    }
}
