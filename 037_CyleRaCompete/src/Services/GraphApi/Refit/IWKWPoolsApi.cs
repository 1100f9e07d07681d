using System.Threading.Tasks;
using Golf.Abstractions;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using CyleRa.Services.Graph.Abstractions.V2.Models.Customer.WKW;
using Refit;

namespace CyleRa.Compete.Services.GraphApi.Refit
{
    /// <summary>
    /// The signed-in customer's linked pools (WKW) account.
    /// </summary>
    public interface IWKWPoolsApi
    {
        [Get("/api/v2/customer/wkw")]
        [CustomerTokenHeader]
        Task<ResponseWrapper<WKWAccountInfo>> GetWKWAccountInfoAsync();
    }
}
