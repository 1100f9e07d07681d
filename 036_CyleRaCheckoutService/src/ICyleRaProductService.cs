/*
 * Product contract: it lists an email's subscriptions, looks up products by id or type, invoices
 * and purchases a price, changes auto-renew and lists cancellation reasons.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.OrderProduct;

namespace CyleRa.Checkout.Service
{
    public interface ICyleRaProductService
    {
        Task<IList<ProductSubscription>> GetProductSubscriptionsAsync(string emailAddress);

        Task<ProductInformation> GetProductInfoAsync(int productId);

        /// <summary>
        /// Promo codes are passed as one optional string. Purchase then pays for the same price id
        /// from a wallet option.
        /// </summary>
        Task<ProductInvoice> CreateProductInvoiceAsync(string emailAddress, int productPriceId, string promocodes = null);

        Task<bool> PurchaseProductAsync(string emailAddress, int productPriceId, int walletOptionId);

        /// <summary>
        /// The cancellation reason id is nullable, so it can be left out.
        /// </summary>
        Task<bool> AutoRenewProductSubscriptionAsync(string customerSubscriptionId, bool isAutoRenew, int? cancellationreasonId);

        Task<IEnumerable<ProductInformation>> GetProductsInfoByProductTypeIdAsync(int productTypeId);

        Task<AutoRenewalCancellationReasons> GetAutoRenewalCancellationReasonsAsync();
    }
}
