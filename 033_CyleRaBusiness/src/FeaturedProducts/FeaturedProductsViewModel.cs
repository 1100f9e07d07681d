/*
 * Loads a facility's featured products and hands them to the view as cart items. Initialize starts
 * GetFeaturedProductsAsync in the background with the busy indicator around it. The fetch flattens
 * every product's variants into CartProduct entries, stores them in CartProducts and passes them
 * to ViewManager.OnFeaturedProductsReceived.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Mobile.Util.DeepLinks;
using CyleRa.Business.Common;
using CyleRa.Business.FeaturedProducts.ViewManagers;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels.FeaturedProducts;
using CyleRa.Checkout.Service.Model;

namespace CyleRa.Business.FeaturedProducts
{
    public class FeaturedProductsViewModel : BaseViewModel<IFeaturedProductsViewManager>
    {
        private readonly IFeaturedProductsService _featuredProductsService;
        
        public List<CartProduct> CartProducts { get; private set; }

        public FeaturedProductsViewModel(IFeaturedProductsViewManager viewManager, IFeaturedProductsService featuredProductsService) : base(viewManager)
        {
            this._featuredProductsService = featuredProductsService ?? throw new ArgumentNullException(nameof(featuredProductsService));
        }

        public void Initialize(int facilityId)
        {
            // Task.Run is not awaited, so Initialize returns at once. Failures reach the view
            // through OnError, and IsBusy(false) runs after a success or a caught error.
            Task.Run(async () =>
            {
                this.ViewManager.IsBusy(true);
                try
                {
                    await GetFeaturedProductsAsync(facilityId);
                }
                catch (Exception e)
                {
                    this.ViewManager.OnError(e);
                }
                this.ViewManager.IsBusy(false);
            });
        }
        
        public async Task GetFeaturedProductsAsync(int facilityId)
        {
            var result = await _featuredProductsService.GetFeaturedProductsAsync(facilityId);
            // A null service result gives an empty list. Each variant becomes one entry, so a
            // product with three variants adds three items.
            CartProducts = result?.SelectMany(x => x.Variants)?.Select(x => MapFromBusinessObject(x))?.ToList()
                           ?? new List<CartProduct>();

            this.ViewManager.OnFeaturedProductsReceived(CartProducts);
        }

        public CartProduct MapFromBusinessObject(FeaturedProductVariant productVariant)
        {
            // A null variant maps to null, which ends up as a null entry in CartProducts.
            if (productVariant == null)
            {
                return null;
            }

            var cartProduct = new CartProduct
            {
                Id = productVariant.Id,
                CurrencyCode = productVariant.CurrencyCode,
                Name =  productVariant.Name,
                Quantity = 0,
                TagPrice =  productVariant.TagPrice,
            };

            return cartProduct;
        }
    }
}
