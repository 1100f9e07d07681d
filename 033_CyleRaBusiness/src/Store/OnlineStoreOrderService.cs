/*
 * Fetches a store order's details and caches them per facility, with a cache-first lookup in
 * front. GetOrderDetailsFromCacheOrLoadAsync returns a cached order when one exists for the
 * facility and order id. Otherwise it calls GetOrderDetailsAsync, which loads the order from the
 * mobile API and stores the result.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Business.CyleraAPI.Models.Products;
using CyleRa.Business.OnlineStore.Cache;
using CyleRa.Business.Service;
using CyleRa.Business.Services.CyleRaApi;
using CyleRa.Business.Store.Models;
using Refit;

namespace CyleRa.Business.Store
{
    public class OnlineStoreOrderService : IOnlineStoreOrderService
    {
        private readonly IMobileCyleRaApi _mobileCyleRaApi;
        private readonly IOnlineStoreOrderCache _orderCache;

        public OnlineStoreOrderService(IMobileCyleRaApi mobileCyleRaApi, IOnlineStoreOrderCache orderCache)
        {
            _mobileCyleRaApi = mobileCyleRaApi ?? throw new ArgumentNullException(nameof(mobileCyleRaApi));
            _orderCache = orderCache ?? throw new ArgumentNullException(nameof(orderCache));
        }

        public async Task<ProductOrder> GetOrderDetailsAsync(int facilityId, string orderId)
        {
            ProductOrder order = null;

            try
            {
                order = await _mobileCyleRaApi.GetOrderDetails(facilityId, orderId);

                // Cached only after a successful fetch. The order is stored under facilityId and
                // later looked up by facility and order id.
                await _orderCache.InsertAsync(facilityId, order);
            }
            catch (ApiException apiEx)
            {
                ExceptionService.LogException(apiEx, nameof(OnlineStoreOrderService), nameof(GetOrderDetailsAsync));

                if (apiEx.HasContent)
                {
                    ErrorMessage errorMessage = apiEx.GetContentAs<ErrorMessage>();
                    throw new OnlineStoreApiException(errorMessage.ErrorCode, errorMessage.Message);
                }

                // Unlike the invoice and purchase calls in the store services, an API error
                // without a body is rethrown unchanged here, so this method returns null only when
                // the API itself returns null.
                throw;
            }
            catch (Exception e)
            {
                ExceptionService.LogException(e, nameof(OnlineStoreOrderService), nameof(GetOrderDetailsAsync));
                throw new Exception(e.Message);
            }

            return order;
        }

        public async Task<ProductOrder> GetOrderDetailsFromCacheOrLoadAsync(int facilityId, string orderId)
        {
            ProductOrder order = await _orderCache.GetAsync(facilityId, orderId);

            if (order != null)
                return order;

            return await GetOrderDetailsAsync(facilityId, orderId);
        }
    }
}
