/*
 * Fetches gift certificates for a set of facilities, then turns a chosen certificate into an
 * invoice and pays for it. GetGiftCertificatesFromCacheOrLoadAsync serves the cached list when it
 * holds anything. Otherwise it calls GetGiftCertificatesAsync, which fetches from the course-apps
 * API and writes the result back under the same facility ids. A purchase takes two calls in order:
 * GetGiftCertificateInvoiceAsync builds a one-item invoice on the mobile API, and
 * PurchaseGiftCertificateAsync pays that invoice's grand total in a single payment. Failures are
 * logged through ExceptionService before being rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Business.CyleraAPI.Models.Products;
using CyleRa.Business.Service;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels.GiftCertificate;
using CyleRa.Business.Services.CourseAppsApi;
using CyleRa.Business.Services.CyleRaApi;
using CyleRa.Business.Store.Cache;
using CyleRa.Business.Store.Models;
using CyleRa.Model;
using Refit;

namespace CyleRa.Business.Store
{
    public class GiftCertificatesStoreService : IGiftCertificatesStoreService
    {
        private readonly IGiftCertificatesApiRefit _giftCertificatesApiRefit;
        private readonly IMobileCyleRaApi _mobileCyleRaApi;
        private readonly IGiftCertificatesCache _giftCertificatesCache;

        public GiftCertificatesStoreService(
            IGiftCertificatesApiRefit giftCertificatedApiRefit,
            IMobileCyleRaApi mobileCyleRaApi,
            IGiftCertificatesCache giftCertificatesCache)
        {
            // Each dependency is required; a null one fails construction at once rather than on
            // first use.
            _giftCertificatesApiRefit = giftCertificatedApiRefit ?? throw new ArgumentNullException(nameof(giftCertificatedApiRefit));
            _mobileCyleRaApi = mobileCyleRaApi ?? throw new ArgumentNullException(nameof(mobileCyleRaApi));
            _giftCertificatesCache = giftCertificatesCache ?? throw new ArgumentNullException(nameof(giftCertificatesCache));
        }

        public async Task<IEnumerable<GiftCertificateInfo>> GetGiftCertificatesAsync(IEnumerable<int> facilityIds)
        {
            GiftCertificatesRequest request = new GiftCertificatesRequest
            {
                FacilityIds = facilityIds
            };

            IEnumerable<GiftCertificateInfo> giftCertificates = Enumerable.Empty<GiftCertificateInfo>();

            try
            {
                giftCertificates = await _giftCertificatesApiRefit.GetGiftCertificatesAsync(CyleraConfigConstant.ApplicationId, request);

                // The cache is written only after a successful fetch, keyed by the same facility
                // ids that a later GetGiftCertificatesFromCacheOrLoadAsync call reads with; a
                // failed cache write also ends in the catch below.
                await _giftCertificatesCache.InsertAsync(facilityIds, giftCertificates);
            }
            catch (Exception e)
            {
                ExceptionService.LogException(e, nameof(GiftCertificatesStoreService), nameof(GetGiftCertificatesAsync));
                // Rethrows as a plain Exception carrying only the message, so callers cannot catch
                // by the original type or reach it as an inner exception.
                throw new Exception(e.Message);
            }

            return giftCertificates;
        }

        public async Task<ProductInvoice> GetGiftCertificateInvoiceAsync(UserData userData, int facilityId, GiftCertificateData certificateData)
        {
            // certificateData is required, and userData must also be non-null because its fields
            // are read directly when the request is built.
            if (certificateData == null) throw new ArgumentNullException(nameof(certificateData));

            string certificateDataId = certificateData.Id.ToString();
            string deliveryDate = certificateData?.DeliveryDate.ToShortDateString() ?? string.Empty;
            // Formatted with the current culture: 25.50m becomes "25.50", or "25,50" where the
            // comma is the decimal separator; DeliveryDate likewise follows the culture's short
            // date pattern.
            string amount = certificateData?.Amount.ToString();
            string recipientName = certificateData?.ToName ?? string.Empty;
            string recipientEmail = certificateData?.ToEmail ?? string.Empty;
            string recipientMessage = certificateData?.Message ?? string.Empty;

            // The invoice holds exactly one gift-certificate item, and the recipient details
            // travel as string metadata pairs rather than as typed fields.
            ProductInvoiceRequest request = new ProductInvoiceRequest
            {
                Email = userData.Email,
                FeatureType = 4, // Online Store
                FacilityId = facilityId,
                Items = new List<ProductItem>()
                {
                    new ProductItem()
                    {
                        Quantity = 1,
                        ProductType = 7, // Gift Certificate
                        Id = certificateDataId,
                        MetadataItems = new List<KeyValuePair<string, string>>()
                        {
                            new KeyValuePair<string, string>("DeliveryDate", deliveryDate),
                            new KeyValuePair<string, string>("Amount", amount),
                            new KeyValuePair<string, string>("ToName", recipientName),
                            new KeyValuePair<string, string>("ToEmail", recipientEmail),
                            new KeyValuePair<string, string>("Message", recipientMessage)
                        }
                    }
                },
                FirstName = userData.FirstName,
                LastName = userData.LastName,
                Phone = userData.Phone
            };

            ProductInvoice invoice = null;

            try
            {
                invoice = await _mobileCyleRaApi.GetProductInvoice(request);
            }
            catch (ApiException apiEx)
            {
                ExceptionService.LogException(apiEx, nameof(GiftCertificatesStoreService), nameof(GetGiftCertificateInvoiceAsync));

                // An API error with a body becomes an OnlineStoreApiException carrying the
                // server's code and message; it is thrown from inside this catch, so the general
                // catch below does not wrap it again. An API error without a body is only logged,
                // and the method returns null.
                if (apiEx.HasContent)
                {
                    ErrorMessage errorMessage = apiEx.GetContentAs<ErrorMessage>();
                    throw new OnlineStoreApiException(errorMessage.ErrorCode, errorMessage.Message);
                }
            }
            catch (Exception e)
            {
                ExceptionService.LogException(e, nameof(GiftCertificatesStoreService), nameof(GetGiftCertificateInvoiceAsync));
                throw new Exception(e.Message);
            }

            return invoice;
        }

        public async Task<ProductOrder> PurchaseGiftCertificateAsync(UserData userData, ProductInvoice invoice, PaymentMethod paymentMethod)
        {
            // Pays the full GrandTotal of the invoice in one payment and takes FacilityId and
            // InvoiceId from it, so the invoice must be one returned by
            // GetGiftCertificateInvoiceAsync.
            PurchaseInvoiceRequest request = new PurchaseInvoiceRequest
            {
                Email = userData.Email,
                FeatureType = 4, // Online Store
                FacilityId = invoice.FacilityId,
                InvoiceId = invoice.Id,
                IsFinalizeOrder = true,
                Payments = new List<InvoicePayment>
                {
                    new InvoicePayment
                    {
                        Amount = invoice.GrandTotal,
                        PaymentDetail = paymentMethod
                    }
                },
                FirstName = userData.FirstName,
                LastName = userData.LastName,
                Phone = userData.Phone,
                Notes = "Gift certificate order"
            };

            ProductOrder order = null;

            try
            {
                order = await _mobileCyleRaApi.PurchaseProducts(request);
            }
            catch (ApiException apiEx)
            {
                ExceptionService.LogException(apiEx, nameof(GiftCertificatesStoreService), nameof(PurchaseGiftCertificateAsync));

                // Uses the same error mapping as the invoice call: an API error without a body
                // leaves order null, and null is returned.
                if (apiEx.HasContent)
                {
                    ErrorMessage errorMessage = apiEx.GetContentAs<ErrorMessage>();
                    throw new OnlineStoreApiException(errorMessage.ErrorCode, errorMessage.Message);
                }
            }
            catch (Exception e)
            {
                ExceptionService.LogException(e, nameof(GiftCertificatesStoreService), nameof(PurchaseGiftCertificateAsync));
                throw new Exception(e.Message);
            }

            return order;
        }

        public async Task<IEnumerable<GiftCertificateInfo>> GetGiftCertificatesFromCacheOrLoadAsync(IEnumerable<int> facilityIds)
        {
            // Any non-empty cached list is returned as is, however old. An empty one, including a
            // facility set whose catalogue really is empty, falls through to a fresh API call
            // every time.
            IEnumerable<GiftCertificateInfo> all = await _giftCertificatesCache.GetAsync(facilityIds);

            if (all.Any())
                return all;

            return await GetGiftCertificatesAsync(facilityIds);
        }
    }
}
