using System;
using System.Threading.Tasks;
using CyleRa.Compete.Services.GraphApi.Refit;
using CyleRa.Compete.Services.GraphApi.Services;
using CyleRa.Services.Graph.Abstractions.V2.Models.Customer.WKW;

namespace CyleRa.Compete.Services.Pools
{
    /// <summary>
    /// Wraps IWKWPoolsApi. Calls go through GetHttpRequestResult like the other graph services.
    /// </summary>
    public class WKWPoolsService : BaseGraphService, IWKWPoolsService
    {
        protected IWKWPoolsApi WKWPoolsApi { get; }

        public WKWPoolsService(IWKWPoolsApi wkwPoolsApi)
        {
            WKWPoolsApi = wkwPoolsApi ?? throw new ArgumentNullException(nameof(wkwPoolsApi));
        }

        public async Task<WKWAccountInfo> GetWKWAccountInfoAsync()
        {
            return await GetHttpRequestResult(async () => await WKWPoolsApi.GetWKWAccountInfoAsync());
        }
    }
}
