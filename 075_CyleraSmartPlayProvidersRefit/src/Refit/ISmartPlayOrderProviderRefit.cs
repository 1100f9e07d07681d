/*
 * Declares the vendor order endpoints as a Refit interface: creating an invoice, adding or
 * removing its products, purchasing it, and reading or searching order history. Refit fills each
 * {placeholder} in a route from the parameter with the same name and serializes [Body] arguments
 * as the request content. Most methods are marked for a customer token header, and guest variants
 * pass an email through a header attribute.
 */
using Cylera.Smart.Play.Model.DataContracts;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using Refit;
using System;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace Cylera.Smart.Play.Providers.Refit.Refit
{
    /// <summary>
    /// Set on the interface, so this Accept header goes with every call declared below.
    /// </summary>
    [Headers("Accept: application/json")]
    public interface ISmartPlayOrderProviderRefit
    {
        [Post("/internal/vendors/{vendorId}/invoice")]
        [CustomerTokenHeader]
        Task<CreatesInvoiceResponse> CreateInvoiceRequestAsync(
            [Body]CreatesInvoiceRequest request,
            string vendorId,
            [GuestEmailHeader] string guestEmailAddress
        );

        [Post("/internal/vendors/{vendorId}/purchase")]
        [CustomerTokenHeader]
        Task<OrderDetailsResponse> PurchaseInvoiceRequestAsync(
            [Body]PurchaseProductsRequest request,
            string vendorId
        );

        /// <summary>
        /// Same route as PurchaseInvoiceRequestAsync; only the guest email header parameter
        /// differs.
        /// </summary>
        [Post("/internal/vendors/{vendorId}/purchase")]
        [CustomerTokenHeader]
        Task<OrderDetailsResponse> PurchaseInvoiceGuestRequestAsync(
            [Body]PurchaseProductsRequest request,
            string vendorId,
            [GuestEmailHeader] string guestEmailAddress
        );

        [Get("/internal/vendors/{vendorId}/course/{courseId}/order/{orderId}")]
        [CustomerTokenHeader]
        Task<OrderDetailsResponse> GetOrderDetailAsync(string vendorId, long courseId, string orderId, [GuestEmailHeader] string guestEmailAddress);

        /// <summary>
        /// The dates go into the query string under the names startdt and enddt rather than their
        /// parameter names.
        /// </summary>
        [Get("/internal/vendors/{vendorId}/orders?")]
        [CustomerTokenHeader]
        Task<IList<OrderListResponse>> GetOrderSummariesHistoryAsync(string vendorId, [AliasAs("startdt")] DateTime? startDate = null, [AliasAs("enddt")] DateTime? endDate = default(DateTime?));

        /// <summary>
        /// Guest form of the same orders route, adding the email header.
        /// </summary>
        [Get("/internal/vendors/{vendorId}/orders?")]
        [CustomerTokenHeader]
        Task<IList<OrderListResponse>> GetOrderSummariesHistoryGuestAsync(string vendorId, [GuestEmailHeader] string guestEmailAddress, [AliasAs("startdt")] DateTime? startDate = default(DateTime?), [AliasAs("enddt")] DateTime? endDate = default(DateTime?));

        [Post("/internal/vendors/{vendorId}/orders-search")]
        [CustomerTokenHeader]
        Task<IList<OrderListResponse>> SearchOrderHistory([Body]SearchOrderHistoryRequest request, string vendorId);

        /// <summary>
        /// Returns the same response type as invoice creation.
        /// </summary>
        [Put("/internal/vendors/{vendorId}/addproducts")]
        Task<CreatesInvoiceResponse> AddProductsInvoiceAsync(
            [Body] UpdateProductsInvoiceRequest request,
            string vendorId
        );

        [Put("/internal/vendors/{vendorId}/removeproducts")]
        Task<CreatesInvoiceResponse> RemoveProductsInvoiceAsync(
            [Body]RemoveProductsInvoiceRequest request,
            string vendorId
        );
    }
}
