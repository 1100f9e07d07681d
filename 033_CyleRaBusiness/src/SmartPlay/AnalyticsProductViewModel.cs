/*
 * Product view model built with the same view manager, order service and authentication service as
 * its base, passing all three straight through and changing none of the base behaviour.
 */
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Smart.Play.Model.Services.Orders;
using Cylera.Smart.Play.ViewModels.Products;

namespace CyleRa.Business.SmartPlay
{
    public class AnalyticsProductViewModel : ProductViewModel
    {
        public AnalyticsProductViewModel(IProductsViewManager viewManager, ISmartPlayOrderService orderServiceProvider, IAuthenticationService authenticationService) : base(viewManager, orderServiceProvider, authenticationService)
        {
        }

        /// <summary>
        /// Forwards the item id and quantity unchanged to the base cart update, with nothing added
        /// before or after it.
        /// </summary>
        protected override void ModifyQuantityOnCart(string id, int quantity)
        {
            base.ModifyQuantityOnCart(id, quantity);
        }
    }
}
