using System;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.Providers;
using System.Threading;
using Cylera.Smart.Play.Model.Services.Carts;
using Cylera.Smart.Play.Model.Services.Menus;
using Cylera.Smart.Play.Model.Services.Vendor;
using Cylera.Mobile.Services.Authentication.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Cylera.Smart.Play.Model.Services.Orders
{
    /// <summary>
    /// Contract for order service class. 
    /// </summary>
    public interface ISmartPlayOrderService
    {
        /// <summary>
        /// Event when the CreateInvoice is finished
        /// </summary>
        event EventHandler<CreatesInvoiceResponse> CreateInvoiceResponse;

        /// <summary>
        /// Event when the PurchaseOrder is completed
        /// </summary>
        event EventHandler<OrderDetailsResponse> PurchaseOrderResponse;

        /// <summary>
        /// Event when the GetUserProfileResponse is completed
        /// </summary>
        event EventHandler<UserProfile> GetUserProfileResponse;

        /// <summary>
        /// Event when the GetOrderHistoryResponse is completed
        /// </summary>
        event EventHandler<OrderSummariesResponse> GetOrderHistoryResponse;

        /// <summary>
        /// Event when there is an error
        /// </summary>
        event EventHandler<Exception> Error;
        
        /// <summary>
        /// Instance to the MenuService
        /// </summary>
        ISmartPlayMenuService MenuService { get; }

        /// <summary>
        /// Instance to the CartService
        /// </summary>
        ISmartPlayCartService CartService { get; }

        /// <summary>
        /// Instance to the Vendor Service
        /// </summary>
        ISmartPlayVendorService VendorService { get; }

        /// <summary>
        /// Instance to the Payment Provider
        /// </summary>
        IGnPaymentProvider PaymentProvider { get;}
        
        /// <summary>
        /// Instance to the Invoice object
        /// </summary>
        CreatesInvoiceResponse Invoice { get; set; }

        /// <summary>
        /// Contact details for a guest who orders without an account. The guest email is what the
        /// order provider uses to create, purchase and look up orders for that guest.
        /// </summary>
        string GuestEmail { get; set; }
        /// <summary>
        /// Guest phone number kept alongside the guest email.
        /// </summary>
        string GuestPhone { get; set; }
        /// <summary>
        /// Selects the guest flow. The order provider has separate guest variants for purchase and
        /// history that take the guest email, and the create invoice and order detail calls take an
        /// optional guest email.
        /// </summary>
        bool IsGuestMode { get; set; }

        /// <summary>
        /// Token held for the guest session while in guest mode.
        /// </summary>
        string GuestToken { get; set; }

        /// <summary>
        /// Method to start the orchestation for the order purchase
        /// </summary>
        void StartPurchaseOrder(CancellationToken cancellationToken);

        /// <summary>
        /// Method to start the creation process
        /// </summary>
        void CreateInvoice(CancellationToken cancellationToken);

        /// <summary>
        /// Method to update the cart when the user change the quantity of a product
        /// </summary>
        void UpdateInvoice(string productId, int quantity, IList<string> orderProductIds);

        /// <summary>
        /// Method to end the orchestation for order purchase
        /// </summary>
        /// <param name="paymentOption">selected payment option with the order's information</param>
        /// <param name="phoneNumber">user profile phone number</param>
        void EndPurchaseOrder(Payment paymentOption, string phoneNumber, CyleRa.SmartPlay.WebApi.Contracts.DeliveryOptions deliveryOptions);

        /// <summary>
        /// Method to get the history orders of the user
        /// </summary>
        void GetOrderHistory(DateTime? startDate, DateTime? endDate);

        /// <summary>
        /// Verify if the user has info the cart. If not then resend the CleanCart event.
        /// </summary>
        void ReloadCart();

        /// <summary>
        /// Call the order detail method.
        /// </summary>
        Task<OrderDetailsResponse> GetOrderDetailAsync(string orderId, long facilityId, bool addOrderStatus = true);

        /// <summary>
        /// Invalidates the local cache
        /// </summary>
        void InvalidateCache();

        /// <summary>
        /// Returns the guest emails that have orders, so their order history can still be found
        /// later without an account.
        /// </summary>
        Task<List<string>> GetGuestUserWithOrders();
        /// <summary>
        /// Records a guest email so it appears in the list returned above.
        /// </summary>
        Task AddGuestUser(string email);
        /// <summary>
        /// Removes the given guest emails from that list. It takes a list so several entries can be
        /// cleared in one call.
        /// </summary>
        Task RemoveGuestUser(List<string> emails);
    }
}
