/*
 * Wraps the Refit product API call in an HttpQueryResponse, so callers get either a subscription
 * list or a captured exception instead of a thrown one. A null or empty result becomes an empty
 * list, and each kind of failure is mapped to its own response form.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Common.Models;
using CyleRa.Compete.Services.Subscriptions.Models;
using CyleRa.Compete.Services.Subscriptions.ProvidersRefit.Refit;
using Refit;

namespace CyleRa.Compete.Services.Subscriptions.ProvidersRefit.Providers
{
    public class LanreDorProductApiProvider : ILanreDorProductApiProvider
    {
        protected readonly ILanreDorProductApiRefit api;

        public LanreDorProductApiProvider(ILanreDorProductApiRefit api)
        {
            this.api = api;
        }
        
        public async Task<HttpQueryResponse<IList<ProductSubscription>>> GetProductSubscriptionsAsync(string channelid, string customeremail)
        {
            try
            {
                var result = await this.api.GetProductSubscriptions(channelid, customeremail);
                if (result != null && result.Count > 0)
                {
                    return new HttpQueryResponse<IList<ProductSubscription>>(result);
                }
                return new HttpQueryResponse<IList<ProductSubscription>>(new List<ProductSubscription>());
            }
            catch (ApiException apiException)
            {
                // Refit's ApiException carries the HTTP status code, which is kept alongside the
                // exception.
                return new HttpQueryResponse<IList<ProductSubscription>>(apiException, apiException.StatusCode);
            }
            catch (TaskCanceledException te)
            {
                // A cancelled HTTP task is reported as a TimeoutException, with the original
                // exception kept as its inner exception.
                return new HttpQueryResponse<IList<ProductSubscription>>(new TimeoutException(te.Message, te));
            }
            catch (Exception e)
            {
                return new HttpQueryResponse<IList<ProductSubscription>>(e);
            }
        }
    }
}
