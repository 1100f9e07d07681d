using Cylera.Mobile.Services.Common.Models;
using Cylera.Smart.Play.Model.DataContracts;
using System;
using System.Threading.Tasks;

namespace Cylera.Smart.Play.Model.Providers
{
    /// <summary>
    /// Contract for all of the API Providers Order methods. 
    /// </summary>
    /// <remarks>
    /// These methods only make direct calls to the azure-based API
    /// in the most minimally processed way pssible. Authorization is handled here. 
    /// </remarks>
    public interface ISmartPlayOrderApiProvider
    {
        /// <summary>
        /// Create Invoice request
        /// </summary>
        Task<HttpQueryResponse<CreatesInvoiceResponse>> CreateInvoiceRequestAsync(CreatesInvoiceRequest request, string vendorId, string guestEmail = "");

        /// <summary>
        /// Purchase Invoice request
        /// </summary>
        Task<HttpQueryResponse<OrderDetailsResponse>> PurchaseInvoiceRequestAsync(PurchaseProductsRequest request, string vendorId);

        /// <summary>
        /// Purchase Invoice for guest user request
        /// </summary>
        Task<HttpQueryResponse<OrderDetailsResponse>> PurchaseInvoiceGuestRequestAsync(PurchaseProductsRequest request, string vendorId, string guestEmail);

        /// <summary>
        /// Get Order detail
        /// </summary>
        Task<HttpQueryResponse<OrderDetailsResponse>> GetOrderDetailAsync(string vendorId, long courseId, string orderId, string guestEmailAddress = "");

        /// <summary>
        /// Get Order summaries history
        /// </summary>
        Task<HttpQueryResponse<OrderSummariesResponse>> GetOrderSummariesHistoryAsync(string vendorId, DateTime? startDate = null, DateTime? endDate = null);

        /// <summary>
        /// Get Order summaries history for guest user
        /// </summary>
        Task<HttpQueryResponse<OrderSummariesResponse>> GetOrderSummariesHistoryGuestAsync(string vendorId, string guestEmail, DateTime? startDate = null, DateTime? endDate = null);

        /// <summary>
        /// Search Order History
        /// </summary>
        Task<HttpQueryResponse<OrderSummariesResponse>> SearchOrderHistory(SearchOrderHistoryRequest request, string vendorId);

        /// <summary>
        /// Add Products Invoice
        /// </summary>
        Task<HttpQueryResponse<CreatesInvoiceResponse>> AddProductsInvoiceAsync(UpdateProductsInvoiceRequest request, string vendorId);

        /// <summary>
        /// Remove Products Invoice
        /// </summary>
        Task<HttpQueryResponse<CreatesInvoiceResponse>> RemoveProductsInvoiceAsync(RemoveProductsInvoiceRequest request, string vendorId);
    }
}
