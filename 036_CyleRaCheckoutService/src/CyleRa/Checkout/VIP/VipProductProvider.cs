/*
 * Looks up VIP product settings and their prices through the product service.
 * FetchProductAndProductPriceAsync is the main entry point: it reads the configured product and
 * then takes one of two price paths. The direct path goes through GetProductInformation, which
 * caches product information by product id for the life of the provider. The renewal path loads
 * every product of the type, then resolves the renewal price id from the configured price.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Checkout.Service;
using CyleRa.Checkout.Service.Util;


namespace CyleRa.Checkout.VIP
{
    public class VipProductProvider : IVipProductProvider
    {
        protected readonly ICyleRaProductService productService;

        /// <summary>
        /// Filled only by GetProductInformation, and nothing here ever removes an entry.
        /// </summary>
        protected readonly IDictionary<int, ProductInformation> productInformationMap;


        public VipProductProvider(ICyleRaProductService productService)
        {
            this.productService = productService ?? throw new System.ArgumentNullException(nameof(productService));
            productInformationMap = new Dictionary<int, ProductInformation>();
        }

        public virtual VipProduct GetVipProduct(VipProductType productType)
        {
            return VipConfig.GetVipProduct(productType);
        }

        public virtual async Task<ProductInformationPrice> GetVipProductPriceAsync(VipProduct product)
        {
            // A null product falls back to id 0 for both values, and 0 is passed on to the lookup
            // as is.
            var productId = product?.ProductId ?? 0;
            var productPriceId = product?.ProductPriceId ?? 0;
            var productInformation = await GetProductInformation(productId);
            var productPrice = productInformation?.GetProductPrice(productId, productPriceId);

            return productPrice;
        }

        public virtual async Task<IEnumerable<ProductInformationPrice>> GetPricesByProductTypeIdAsync(int productTypeId, int? productPriceId)
        {
            var products = await GetProductsInfoByProductTypeIdAsync(productTypeId);
            var prices = GetPrices(products, productPriceId);

            return prices;
        }

        protected virtual IEnumerable<ProductInformationPrice> GetPrices(IEnumerable<ProductInformation> products, int? productPriceId)
        {
            // Flattens the price lists of all given products into one sequence. The result is null
            // when products is null.
            var result = products?.SelectMany(x => x.PriceList);

            if (productPriceId.HasValue)
            {
                // With no price id given, every price of every product is kept.
                result = result.Where(x => x.ProductPriceId == productPriceId);
            }

            return result;
        }

        public virtual async Task<IEnumerable<ProductInformation>> GetProductsInfoByProductTypeIdAsync(int productTypeId)
        {
            return await productService.GetProductsInfoByProductTypeIdAsync(productTypeId);
        }

        public virtual async Task<(VipProduct Product, ProductInformationPrice Price)> FetchProductAndProductPriceAsync(VipProductType productType)
        {
            var product = GetVipProduct(productType);
            ProductInformationPrice price = null;

            // A product type with no configuration gives (null, null).
            if(product != null)
            {
                // The flag picks the path: a renewal lookup across all products of the type, or
                // the configured price from that product's own information.
                if(product.UseRenewalPrice)
                {
                    price = await FetchProductRenewalPriceByProductIdAsync(product.ProductTypeId, product.ProductId, product.ProductPriceId);
                }
                else
                {
                    price = await GetVipProductPriceAsync(product);
                }
            }

            return (product, price);
        }

        protected virtual async Task<ProductInformation> GetProductInformation(int targetProductId)
        {
            // A null result is not stored, so that product id is fetched again on the next call.
            if (!productInformationMap.TryGetValue(targetProductId, out ProductInformation productInformation))
            {
                productInformation = await VipProductUtil.GetVipProductInformationAsync(targetProductId, productService);
                if (productInformation != null)
                {
                    productInformationMap[targetProductId] = productInformation;
                }
            }

            return productInformation;
        }

        protected virtual ProductInformationPrice GetProductRenewalPriceById(IEnumerable<ProductInformation> products, int renewalPriceId)
        {
            var prices = GetPrices(products, renewalPriceId);
            // Takes the first price with the given id across all the products, or null if none
            // matches.
            return prices?.FirstOrDefault();
        }

        public virtual async Task<ProductInformationPrice> FetchProductRenewalPriceByIdAsync(int productTypeId, int renewalPriceId)
        {
            var products = await GetProductsInfoByProductTypeIdAsync(productTypeId);
            var price = GetProductRenewalPriceById(products, renewalPriceId);

            return price;
        }

        public virtual async Task<ProductInformationPrice> FetchProductRenewalPriceByProductIdAsync(int productTypeId, int productId, int productPriceId)
        {
            var products = await GetProductsInfoByProductTypeIdAsync(productTypeId);
            var prices = GetPrices(products, productPriceId);
            // Example: with productPriceId 5 and productId 3, this takes the price with id 5 that
            // belongs to product 3 and reads its renewal id. If that id is 12, the price with id
            // 12 is then looked up in the same product list.
            var renewalPriceId = prices?.FirstOrDefault(x => x.ProductId == productId)?.RenewalProductPricingId;

            if (renewalPriceId.HasValue)
            {
                ProductInformationPrice price = GetProductRenewalPriceById(products, renewalPriceId.Value);
                return price;
            }

            // Null when no price matches both ids or the match has no renewal id.
            return null;
        }
    }
}
