/*
 * Declares the featured products flow: load products for all facilities or for one facility id,
 * each either fresh or through a cache-or-load variant, price a cart of products into an invoice
 * for a user and facility, then purchase an invoice with a payment method and location.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Business.FeaturedProducts.ViewManagers;
using CyleRa.Business.CyleraAPI.Models.Products;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels.FeaturedProducts;
using CyleRa.Business.Store.Models;
using CyleRa.Checkout.Service.Model;
using Location = CyleRa.Mobile.Models.Location;

namespace CyleRa.Business.FeaturedProducts
{
    public interface IFeaturedProductsService
    {
        Task<IEnumerable<FacilityFeaturedProducts>> GetFeaturedProductsAsync();
        Task<IEnumerable<FeaturedProduct>> GetFeaturedProductsAsync(int facilityId);

        Task<IEnumerable<FacilityFeaturedProducts>> GetFeaturedProductsFromCacheOrLoadAsync();
        Task<IEnumerable<FeaturedProduct>> GetFeaturedProductsFromCacheOrLoadAsync(int facilityId);

        Task<ProductInvoice> GetFeaturedProductsInvoiceAsync(UserData userData, int facilityId,
            IEnumerable<CartProduct> products);

        /// <summary>
        /// Takes a ProductInvoice, the type GetFeaturedProductsInvoiceAsync returns, so an order is
        /// placed from a priced invoice rather than raw cart products.
        /// </summary>
        Task<ProductOrder> PurchaseFeaturedProductsAsync(UserData userData, ProductInvoice invoice,
            PaymentMethod paymentMethod, Location location);
    }

  }
