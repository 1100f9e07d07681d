/*
 * Resolves VIP product data for checkout through ICyleRaProductService: it fetches product
 * information, creates invoices, and ensures a price ID that has an invoice. It also matches a
 * product and price ID pair against VipConfig to build a display bill. A missing product ID, price
 * ID or invoice raises VipProductQueryException. GetProductDataBill returns null when nothing
 * matches.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CyleRa.Checkout.Model.Invoice;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Checkout.Service.Model;
using CyleRa.Checkout.Service.Xception;
using CyleRa.Checkout.VIP;

namespace CyleRa.Checkout.Service.Util
{
    public static class VipProductUtil
    {
        /// <summary>
        /// Changes vipData: it fills ProductInformation when missing and caches the invoice under
        /// its price ID in Invoices. The token is never passed to the service; cancellation is
        /// checked only after each awaited call finishes.
        /// </summary>
        public static async Task<int> GetVipProductPriceIdAsync(string emailAddress, VipProductCheckoutData vipData, ICyleRaProductService service, CancellationToken cancelToken)
        {
            // A null TargetProductId becomes 0 and throws below.
            var productId = vipData.TargetProductId.GetValueOrDefault();

            if (productId == 0)
            {
                throw new VipProductQueryException("Product ID must be defined");
            }

            if (vipData.ProductInformation == null)
            {
                vipData.ProductInformation = await service.GetProductInfoAsync(productId);
                cancelToken.ThrowIfCancellationRequested();
            }

            var productPriceId = vipData.VipInvoiceProductPriceId;
            if (productPriceId == 0)
            {
                throw new VipProductQueryException("VIP product (price ID) not found");
            }

            // Invoices must not be null. A cached invoice skips the service call entirely.
            if (!vipData.Invoices.TryGetValue(productPriceId, out var productInvoice))
            {
                var promoCodes = vipData?.PromoCodes;
                
                productInvoice = await service.CreateProductInvoiceAsync(emailAddress, productPriceId, promoCodes);
                // The invoice is cached only when one was returned, so a null result is not
                // stored and later calls try again.
                if (productInvoice != null)
                {
                    vipData.Invoices[productPriceId] = productInvoice;
                }
                // Cancellation is checked after caching, so a cancelled call still leaves the new
                // invoice cached for later calls.
                cancelToken.ThrowIfCancellationRequested();
            }

            // Catches a null invoice from the service, which was deliberately not cached above.
            if (productInvoice == null)
            {
                throw new VipProductQueryException("Failed to create VIP invoice");
            }

            return productPriceId;
        }

        public static async Task<ProductInformation> GetVipProductInformationAsync(int targetProductId, ICyleRaProductService service)
        {
            var productId = targetProductId;

            if (productId == 0)
            {
                throw new VipProductQueryException("Product ID must be defined");
            }

            // The service result is returned as is, including null.
            var productInformation = await service.GetProductInfoAsync(productId);

            return productInformation;
        }

        /// <summary>
        /// Unlike GetVipProductPriceIdAsync, this always creates a fresh invoice and caches
        /// nothing.
        /// </summary>
        public static async Task<ProductInvoice> GetVipProductInvoiceAsync(string emailAddress, string promoCodes, int targetProductPriceId, ProductInformation productInformation, ICyleRaProductService service)
        {
            var productId = productInformation?.ProductId ?? 0;
            if (productId == 0)
            {
                throw new VipProductQueryException("Product ID must be defined");
            }
            
            // A target price ID that GetProductPrice does not resolve gives 0, which throws below.
            var productInformationPrice = productInformation?.GetProductPrice(productId, targetProductPriceId);
            var productPriceId = productInformationPrice?.ProductPriceId ?? 0;
            if (productPriceId == 0)
            {
                throw new VipProductQueryException("VIP product (price ID) not found");
            }

            var productInvoice = await service.CreateProductInvoiceAsync(emailAddress, productPriceId, promoCodes);
            if (productInvoice == null)
            {
                throw new VipProductQueryException("Failed to create VIP invoice");
            }
            
            return productInvoice;
        }
        
        /// <summary>
        /// Only the four VipConfig entries are searched, and both IDs must match the same entry. No
        /// match returns null, and original is passed through unchanged.
        /// </summary>
        public static MembershipProductDataBill GetProductDataBill(decimal total, decimal taxes, int productId,
            int productPriceId, int? original = null)
        {
            var vips = new[] {VipConfig.LanreDorPlus, VipConfig.LanreDorAnnual, VipConfig.LanreDorMonthly, VipConfig.LanreDorUpgrade};
            var vipProduct = vips.FirstOrDefault(x => x.ProductId == productId && x.ProductPriceId == productPriceId);
            MembershipProductDataBill productDataBill = null;
            if (vipProduct != null)
            {
                productDataBill = new MembershipProductDataBill(total, taxes,
                    vipProduct.ShortDescriptionText, vipProduct.ShortSubDescriptionText,
                    original);
            }

            return productDataBill;
        }
    }
}
