/*
 * Loads featured products grouped by facility from the featured-products API for the configured
 * application, then prices and buys them through the mobile API. Every successful network load is
 * written to IFeaturedProductsCache. The FromCacheOrLoad methods read that cache first and call
 * the network only when it comes back empty, while the plain GetFeaturedProductsAsync overloads
 * always fetch. Buying takes two calls in order: GetFeaturedProductsInvoiceAsync produces a
 * ProductInvoice, and PurchaseFeaturedProductsAsync then submits its Id, FacilityId and GrandTotal
 * with one payment. Both purchase calls pass the user's email as a second argument only for guest
 * users.
 */
using CyleRa.Business.CyleraAPI.Models.Products;
using CyleRa.Business.Service;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels.FeaturedProducts;
using CyleRa.Business.Services.CourseAppsApi;
using CyleRa.Business.Services.CyleRaApi;
using CyleRa.Business.Store;
using CyleRa.Business.Store.Models;
using CyleRa.Checkout.Service.Model;
using CyleRa.Mobile.Models;
using CyleRa.Model;
using Cylera.Smart.Play.Model.Providers;
using Cylera.Smart.Play.Utils;
using Refit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CyleRa.Business.FeaturedProducts
{
    public class FeaturedProductsService : IFeaturedProductsService
    {
        private readonly IFeaturedProductsApiRefit _featuredProductsApiRefit;
        private readonly IMobileCyleRaApi _mobileCyleRaApi;
        private readonly IFeaturedProductsCache _featuredProductsCache;
        private readonly IGnGeneralProvider _gnGeneralProvider;

        public FeaturedProductsService(IFeaturedProductsApiRefit featuredProductsApiRefit, IMobileCyleRaApi mobileCyleRaApi,
                                       IFeaturedProductsCache featuredProductsCache, IGnGeneralProvider gnGeneralProvider)
        {
            _featuredProductsApiRefit = featuredProductsApiRefit ?? throw new ArgumentNullException(nameof(featuredProductsApiRefit));
            _mobileCyleRaApi = mobileCyleRaApi ?? throw new ArgumentNullException(nameof(mobileCyleRaApi));
            _featuredProductsCache = featuredProductsCache ?? throw new ArgumentNullException(nameof(featuredProductsCache));
            _gnGeneralProvider = gnGeneralProvider ?? throw new ArgumentNullException(nameof(gnGeneralProvider));
        }

        public async Task<IEnumerable<FacilityFeaturedProducts>> GetFeaturedProductsAsync()
        {
            IEnumerable<FacilityFeaturedProducts> featuredProducts = Enumerable.Empty<FacilityFeaturedProducts>();

            // The cache is refreshed only after the fetch succeeds. If the fetch or the insert
            // throws, nothing is returned: the error is logged and rethrown as a plain Exception
            // carrying only the original message.
            try
            {
                featuredProducts = await _featuredProductsApiRefit.GetFeaturedProductsAsync(CyleraConfigConstant.ApplicationId);
                await _featuredProductsCache.InsertAsync(featuredProducts);
            }
            catch (Exception e)
            {
                ExceptionService.LogException(e, nameof(FeaturedProductsService));
                throw new Exception(e.Message);
            }

            return featuredProducts;
        }

        public async Task<IEnumerable<FeaturedProduct>> GetFeaturedProductsAsync(int facilityId)
        {
            // Always goes to the network through the overload above, which also refreshes the
            // cache. FirstOrDefault takes the first entry whose FacilityId matches, and an unknown
            // facility or a null FeaturedProducts list yields an empty sequence.
            var facilitiesFeaturedProducts = await GetFeaturedProductsAsync() ?? Enumerable.Empty<FacilityFeaturedProducts>();
            var featuredProducts = facilitiesFeaturedProducts.FirstOrDefault((x) => x.FacilityId == facilityId);

            return featuredProducts?.FeaturedProducts ?? Enumerable.Empty<FeaturedProduct>();
        }

        public async Task<IEnumerable<FacilityFeaturedProducts>> GetFeaturedProductsFromCacheOrLoadAsync()
        {
            var featuredProducts = await _featuredProductsCache.GetAsync();

            // An empty cache triggers a network load, whether the entry is missing, expired or
            // holding an empty list. A stored empty list therefore sends every call to the network
            // until something non-empty is cached.
            if (featuredProducts.Any())
            {
                return featuredProducts;
            }

            return await GetFeaturedProductsAsync();
        }

        public async Task<IEnumerable<FeaturedProduct>> GetFeaturedProductsFromCacheOrLoadAsync(int facilityId)
        {
            var facilitiesFeaturedProducts = await GetFeaturedProductsFromCacheOrLoadAsync();
            // Does the same facility lookup as the network overload, but is served from the cache
            // when the cache has data.
            var featuredProducts = facilitiesFeaturedProducts.FirstOrDefault((x) => x.FacilityId == facilityId);

            return featuredProducts?.FeaturedProducts ?? Enumerable.Empty<FeaturedProduct>();
        }

        public async Task<ProductInvoice> GetFeaturedProductsInvoiceAsync(UserData userData, int facilityId, IEnumerable<CartProduct> products)
        {
            var items = new List<ProductItem>();

            // Items points at the list filled below, so the items added after this object is built
            // are part of the request. NumberOfGuests is fixed at 1, and the tracking code comes
            // from the general provider.
            var request = new ProductInvoiceRequest
            {
                Email = userData.Email,
                FacilityId = facilityId,
                NumberOfGuests = 1,
                Items = items,
                FirstName = userData.FirstName,
                LastName = userData.LastName,
                Phone = userData.Phone,
                TrackingCode = _gnGeneralProvider.FoodBeverageTrackingCode
            };

            // Each cart line is expanded into one unit item per quantity. For example, a line with
            // Id 7 and Quantity 3 plus a line with Id 9 and Quantity 1 gives four items (7, 7, 7,
            // 9), each with Quantity 1. A Quantity of zero or less adds nothing.
            foreach (var item in products)
            {
                for (var count = item.Quantity; count > 0; count--)
                {
                    var prod = new ProductItem
                    {
                        Id = item.Id,
                        Quantity = 1,
                        ProductType = (int)CourseProductType.FoodBeverage
                    };

                    items.Add(prod);
                }
            }

            CyleRa.Business.CyleraAPI.Models.Products.ProductInvoice invoice = null;

            try
            {
                invoice = await _mobileCyleRaApi.GetProductInvoice(request, userData.IsGuest ? userData.Email : null);
            }
            catch (ApiException apiEx)
            {
                ExceptionService.LogException(apiEx, nameof(FeaturedProductsService));

                // An error body is parsed as ErrorMessage and surfaced as OnlineStoreApiException
                // with its code and message. An exception thrown inside this catch is not caught
                // by the catch below, so it reaches the caller as is. Without a body, only the
                // message is kept.
                if (apiEx.HasContent)
                {
                    var errorMessage = apiEx.GetContentAs<ErrorMessage>();
                    throw new OnlineStoreApiException(errorMessage.ErrorCode, errorMessage.Message);
                }

                throw new Exception(apiEx.Message);
            }
            catch (Exception e)
            {
                ExceptionService.LogException(e, nameof(FeaturedProductsService));
                throw new Exception(e.Message);
            }
            return invoice;
        }

        public async Task<ProductOrder> PurchaseFeaturedProductsAsync(UserData userData, Business.CyleraAPI.Models.Products.ProductInvoice invoice,
                                                                      PaymentMethod paymentMethod, Location location)
        {
            // OrderDate is the current UTC time converted by DateUtils.ToWCFJsonDate, and Location
            // is always empty. A null location leaves Latitude and Longitude null. The single
            // payment covers the invoice's GrandTotal.
            var request = new PurchaseInvoiceRequest
            {
                InvoiceId = invoice.Id,
                OrderDate = DateUtils.ToWCFJsonDate(DateTime.UtcNow),
                FacilityId = invoice.FacilityId,
                Location = string.Empty,
                FirstName = userData.FirstName,
                LastName = userData.LastName,
                Payments = new List<InvoicePayment>
                    {
                        new InvoicePayment {Amount = invoice.GrandTotal, PaymentDetail = paymentMethod}
                    },
                Email = userData.Email,
                Phone = userData.Phone,
                Notes = "Featured Products order",
                Latitude = location?.lat,
                Longitude = location?.lng
            };

            CyleRa.Business.CyleraAPI.Models.Products.ProductOrder order = null;

            try
            {
                order = await _mobileCyleRaApi.PurchaseProducts(request, userData.IsGuest ? userData.Email : null);
            }
            catch (ApiException apiEx)
            {
                // Errors are translated the same way as in GetFeaturedProductsInvoiceAsync.
                ExceptionService.LogException(apiEx, nameof(FeaturedProductsService));

                if (apiEx.HasContent)
                {
                    var errorMessage = apiEx.GetContentAs<ErrorMessage>();
                    throw new OnlineStoreApiException(errorMessage.ErrorCode, errorMessage.Message);
                }

                throw new Exception(apiEx.Message);
            }
            catch (Exception e)
            {
                ExceptionService.LogException(e, nameof(FeaturedProductsService));
                throw new Exception(e.Message);
            }
            return order;
        }
    }
}
