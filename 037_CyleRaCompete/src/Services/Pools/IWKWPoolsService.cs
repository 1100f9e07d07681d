using System.Threading.Tasks;
using CyleRa.Services.Graph.Abstractions.V2.Models.Customer.WKW;

namespace CyleRa.Compete.Services.Pools
{
    /// <summary>
    /// The customer's pools (WKW) account.
    /// </summary>
    public interface IWKWPoolsService
    {
        Task<WKWAccountInfo> GetWKWAccountInfoAsync();
    }
}
