/*
 * Extends the base view contract with one callback that receives featured products as cart
 * products.
 */
using System.Collections.Generic;
using CyleRa.Business.Common;
using CyleRa.Checkout.Service.Model;

namespace CyleRa.Business.FeaturedProducts.ViewManagers
{
    public interface IFeaturedProductsViewManager : IBaseViewManager
    {
        void OnFeaturedProductsReceived(IEnumerable<CartProduct> featuredProducts);
    }
}
