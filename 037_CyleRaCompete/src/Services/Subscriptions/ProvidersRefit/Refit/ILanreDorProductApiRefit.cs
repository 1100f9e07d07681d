using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Compete.Services.Subscriptions.Models;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using Refit;

namespace CyleRa.Compete.Services.Subscriptions.ProvidersRefit.Refit
{
    public interface ILanreDorProductApiRefit
    {
        /// <summary>
        /// The customer's product subscriptions on the channel; the email is a path segment.
        /// </summary>
        [Get("/rest/channel/{channelid}/customers/{customeremail}/product-subscriptions")]
        [CustomerTokenHeader]
        Task<IList<ProductSubscription>> GetProductSubscriptions([AliasAs("channelid")] string channelid, [AliasAs("customeremail")] string customeremail);
    }
}
