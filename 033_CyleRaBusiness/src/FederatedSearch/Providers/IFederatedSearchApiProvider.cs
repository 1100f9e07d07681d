using System.Collections.Generic;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Common.Models;
using CyleRa.Mobile.Services.FederatedSearch;

namespace CyleRa.Business.FederatedSearch.Providers
{
    public interface IFederatedSearchApiProvider
    {
        Task<HttpQueryResponse<List<FederatedSearchResult>>> GetSearchResults(string searchTerm);
    }
}
