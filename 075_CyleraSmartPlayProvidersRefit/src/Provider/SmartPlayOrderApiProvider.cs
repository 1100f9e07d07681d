/*
 * Turns the order endpoints of an injected Refit client into HttpQueryResponse results, so callers
 * get errors as values instead of exceptions. Each method awaits one client call and wraps the
 * payload on success. Failures go through the same three catch clauses: Refit API errors keep the
 * response body and HTTP status, cancelled tasks become TimeoutException, and anything else is
 * wrapped as is. The history and search calls wrap the returned list in an OrderSummariesResponse,
 * and invoice creation also rejects a result without an Id.
 */
using System;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Common.Models;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Providers.Refit.Refit;
using Cylera.Smart.Play.Model.Providers;
using Cylera.Smart.Play.Model.Utils;

namespace Cylera.Smart.Play.Providers.Refit.Provider
{
    public class SmartPlayOrderApiProvider : ISmartPlayOrderApiProvider
    {
        /// <summary>
        /// Generated Refit client that performs the HTTP requests; set once by the constructor and
        /// used by every method.
        /// </summary>
        protected readonly ISmartPlayOrderProviderRefit api;

        public SmartPlayOrderApiProvider(ISmartPlayOrderProviderRefit api)
        {
            this.api = api;
        }

        public async Task<HttpQueryResponse<CreatesInvoiceResponse>> CreateInvoiceRequestAsync(CreatesInvoiceRequest request, string vendorId, string guestEmail)
        {
            try
            {
                var invoiceResponse = await api.CreateInvoiceRequestAsync(request, vendorId, guestEmail);
                // A null response and a null or empty Id both count as a failed order rather than
                // a success.
                if(!String.IsNullOrEmpty(invoiceResponse?.Id))
                {
                    return new HttpQueryResponse<CreatesInvoiceResponse>(invoiceResponse);
                }
                // Thrown inside the try, so one of the handlers below catches it and the caller
                // receives it inside the response rather than as a thrown exception.
                throw new SmartPlayInvalidInvoiceException("There was an issue with your order, please try creating another.");
            }
            catch (global::Refit.ApiException ex)
            { 
                // Refit raises ApiException for a non-success HTTP status; the body text in
                // Content and the StatusCode go into the response, with the original exception
                // kept as inner.
                return new HttpQueryResponse<CreatesInvoiceResponse>(new SmartPlaySimpleApiException(ex.Content, ex, ex.StatusCode), ex.StatusCode); 
            }
            catch (TaskCanceledException ex)
            { 
                // An HttpClient timeout surfaces as TaskCanceledException; it is re-wrapped as
                // TimeoutException with the original as inner exception, so callers can tell
                // timeouts from other failures.
                return new HttpQueryResponse<CreatesInvoiceResponse>(new TimeoutException(ex.Message, ex)); 
            }
            catch (Exception ex)
            {
                // Catch-all for everything else, including the invalid-invoice exception above;
                // this clause must stay last because C# rejects a general catch placed before more
                // specific ones.
                return new HttpQueryResponse<CreatesInvoiceResponse>(ex);
            }            
        }


        /// <summary>
        /// Fetches one order by vendor, course and order id for the given guest email, and wraps
        /// the payload without the Id check that invoice creation makes.
        /// </summary>
        public async Task<HttpQueryResponse<OrderDetailsResponse>> GetOrderDetailAsync(string vendorId, long courseId, string orderId, string guestEmailAddress)
        {
            try
            {
                var orderDetailResponse = await api.GetOrderDetailAsync(vendorId, courseId, orderId, guestEmailAddress);
                return new HttpQueryResponse<OrderDetailsResponse>(orderDetailResponse);
            }
            catch (global::Refit.ApiException ex)
            { 
                return new HttpQueryResponse<OrderDetailsResponse>(new SmartPlaySimpleApiException(ex.Content, ex, ex.StatusCode), ex.StatusCode); 
            }
            catch (TaskCanceledException ex)
            { 
                return new HttpQueryResponse<OrderDetailsResponse>(new TimeoutException(ex.Message, ex)); 
            }
            catch (Exception ex)
            {
                return new HttpQueryResponse<OrderDetailsResponse>(ex);
            }      
        }


        /// <summary>
        /// Null start and end dates are passed through unchanged to the client. The returned list
        /// becomes ResponseOrderList of a new OrderSummariesResponse.
        /// </summary>
        public async Task<HttpQueryResponse<OrderSummariesResponse>> GetOrderSummariesHistoryAsync(string vendorId, DateTime? startDate = null, DateTime? endDate = null)
        {
            try
            {    
                var orderHistory = await api.GetOrderSummariesHistoryAsync(vendorId, startDate, endDate);
                var orderSummary = new OrderSummariesResponse {ResponseOrderList = orderHistory};
                return new HttpQueryResponse<OrderSummariesResponse>(orderSummary);
            }
            catch (global::Refit.ApiException ex)
            {
                return new HttpQueryResponse<OrderSummariesResponse>(new SmartPlaySimpleApiException(ex.Content, ex, ex.StatusCode), ex.StatusCode);
            }
            catch (TaskCanceledException ex)
            { 
                return new HttpQueryResponse<OrderSummariesResponse>(new TimeoutException(ex.Message, ex)); 
            }
            catch (Exception ex)
            {
                return new HttpQueryResponse<OrderSummariesResponse>(ex);
            }            
        }

        /// <summary>
        /// Guest variant of the history query: the same flow, with the guest email sent along with
        /// the vendor id and optional date range.
        /// </summary>
        public async Task<HttpQueryResponse<OrderSummariesResponse>> GetOrderSummariesHistoryGuestAsync(string vendorId, string guestEmail, DateTime? startDate = null, DateTime? endDate = null)
        {
            try
            {
                var orderHistory = await api.GetOrderSummariesHistoryGuestAsync(vendorId, guestEmail, startDate, endDate);
                var orderSummary = new OrderSummariesResponse {ResponseOrderList = orderHistory};
                return new HttpQueryResponse<OrderSummariesResponse>(orderSummary);
            }
            catch (global::Refit.ApiException ex)
            {
                return new HttpQueryResponse<OrderSummariesResponse>(new SmartPlaySimpleApiException(ex.Content, ex, ex.StatusCode), ex.StatusCode);
            }
            catch (TaskCanceledException ex)
            {
                return new HttpQueryResponse<OrderSummariesResponse>(new TimeoutException(ex.Message, ex));
            }
            catch (Exception ex)
            {
                return new HttpQueryResponse<OrderSummariesResponse>(ex);
            }
        }

        /// <summary>
        /// Purchases the products of an invoice and returns the resulting order details; the guest
        /// variant below differs only in also sending the guest email.
        /// </summary>
        public async Task<HttpQueryResponse<OrderDetailsResponse>> PurchaseInvoiceRequestAsync(PurchaseProductsRequest request, string vendorId)
        {
            try
            { 
                var purchase = await api.PurchaseInvoiceRequestAsync(request, vendorId);
                // The purchase result already has the order-details type, so it is wrapped
                // directly.
                return new HttpQueryResponse<OrderDetailsResponse>(purchase);
            }
            catch (global::Refit.ApiException ex)
            { 
                return new HttpQueryResponse<OrderDetailsResponse>(new SmartPlaySimpleApiException(ex.Content, ex, ex.StatusCode), ex.StatusCode); 
            }
            catch (TaskCanceledException ex)
            { 
                return new HttpQueryResponse<OrderDetailsResponse>(new TimeoutException(ex.Message, ex)); 
            }
            catch (Exception ex)
            {
                return new HttpQueryResponse<OrderDetailsResponse>(ex);
            }            
        }
        public async Task<HttpQueryResponse<OrderDetailsResponse>> PurchaseInvoiceGuestRequestAsync(PurchaseProductsRequest request, string vendorId, string guestEmail)
        {
            try
            {
                var purchase = await api.PurchaseInvoiceGuestRequestAsync(request, vendorId, guestEmail);
                return new HttpQueryResponse<OrderDetailsResponse>(purchase);
            }
            catch (global::Refit.ApiException ex)
            {
                return new HttpQueryResponse<OrderDetailsResponse>(new SmartPlaySimpleApiException(ex.Content, ex, ex.StatusCode), ex.StatusCode);
            }
            catch (TaskCanceledException ex)
            {
                return new HttpQueryResponse<OrderDetailsResponse>(new TimeoutException(ex.Message, ex));
            }
            catch (Exception ex)
            {
                return new HttpQueryResponse<OrderDetailsResponse>(ex);
            }
        }

        /// <summary>
        /// Adds products to an existing invoice and returns the updated invoice; unlike
        /// CreateInvoiceRequestAsync, it makes no Id check on the result.
        /// </summary>
        public async Task<HttpQueryResponse<CreatesInvoiceResponse>> AddProductsInvoiceAsync(UpdateProductsInvoiceRequest request, string vendorId)
        {
            try
            {
                var response = await api.AddProductsInvoiceAsync(request, vendorId);
                return new HttpQueryResponse<CreatesInvoiceResponse>(response);
            }
            catch (global::Refit.ApiException ex)
            { 
                return new HttpQueryResponse<CreatesInvoiceResponse>(new SmartPlaySimpleApiException(ex.Content, ex, ex.StatusCode), ex.StatusCode); 
            }
            catch (TaskCanceledException ex)
            { 
                return new HttpQueryResponse<CreatesInvoiceResponse>(new TimeoutException(ex.Message, ex)); 
            }
            catch (Exception ex)
            {
                return new HttpQueryResponse<CreatesInvoiceResponse>(ex);
            }            
        }

        /// <summary>
        /// Counterpart of AddProductsInvoiceAsync for removing products, with the same result type
        /// and error mapping.
        /// </summary>
        public async Task<HttpQueryResponse<CreatesInvoiceResponse>> RemoveProductsInvoiceAsync(RemoveProductsInvoiceRequest request, string vendorId)
        {
            try
            {
                var response = await api.RemoveProductsInvoiceAsync(request, vendorId);
                return new HttpQueryResponse<CreatesInvoiceResponse>(response);
            }
            catch (global::Refit.ApiException ex)
            { 
                return new HttpQueryResponse<CreatesInvoiceResponse>(new SmartPlaySimpleApiException(ex.Content, ex, ex.StatusCode), ex.StatusCode); 
            }
            catch (TaskCanceledException ex)
            { 
                return new HttpQueryResponse<CreatesInvoiceResponse>(new TimeoutException(ex.Message, ex)); 
            }
            catch (Exception ex)
            {
                return new HttpQueryResponse<CreatesInvoiceResponse>(ex);
            }            
        }

        /// <summary>
        /// Runs a search on order history and wraps the matches in an OrderSummariesResponse in the
        /// same way as the date-range history calls, so callers handle both with one type.
        /// </summary>
        public async Task<HttpQueryResponse<OrderSummariesResponse>> SearchOrderHistory(SearchOrderHistoryRequest request, string vendorId)
        {
            try
            {
                var response = await api.SearchOrderHistory(request, vendorId);
                var orderSummary = new OrderSummariesResponse {ResponseOrderList = response};
                return new HttpQueryResponse<OrderSummariesResponse>(orderSummary);
            }
            catch (global::Refit.ApiException ex)
            {
                return new HttpQueryResponse<OrderSummariesResponse>(new SmartPlaySimpleApiException(ex.Content, ex, ex.StatusCode), ex.StatusCode);
            }
            catch (TaskCanceledException ex)
            { 
                return new HttpQueryResponse<OrderSummariesResponse>(new TimeoutException(ex.Message, ex)); 
            }
            catch (Exception ex)
            {
                return new HttpQueryResponse<OrderSummariesResponse>(ex);
            }            
        }
    }
}
