using System.Collections.Generic;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Common.Models;
using CyleRa.Compete.Services.Subscriptions.Models;

namespace CyleRa.Compete.Services.Subscriptions.ProvidersRefit.Providers
{
    public interface ILanreDorProductApiProvider
    {
        Task<HttpQueryResponse<IList<ProductSubscription>>> GetProductSubscriptionsAsync(string channelid, string customeremail);
    }
}
