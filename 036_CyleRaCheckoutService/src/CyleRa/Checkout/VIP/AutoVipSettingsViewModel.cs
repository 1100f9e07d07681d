/*
 * A VIP settings view model whose only change is how the subscription is loaded: it delegates to
 * BaseVipAccountViewModel.GetAutoSelectedProductSubscription with its own auto view manager, while
 * loading, renewal and payment display are inherited.
 */
using System.Threading.Tasks;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Checkout.Service;

namespace CyleRa.Checkout.VIP
{
    public class AutoVipSettingsViewModel : VipSettingsViewModel
    {
        protected readonly IAutoVipSettingsViewManager autoViewManager;

        public AutoVipSettingsViewModel(
            IAutoVipSettingsViewManager autoViewManager,
            IAuthenticationService authService,
            IVipAccountManager accountManager,
            ICyleRaPaymentService paymentService,
            ICyleRaProductService productService,
            IVipProductProvider vipProductProvider):
                base(autoViewManager, authService, accountManager, paymentService, productService, vipProductProvider)
        {
            this.autoViewManager = autoViewManager ?? throw new System.ArgumentNullException(nameof(autoViewManager));
        }

        /// <summary>
        /// Replaces the base lookup, so the Initialize and SetAutomaticRenewal steps that reload
        /// the subscription use the auto-selected one.
        /// </summary>
        protected override async Task<ProductSubscription> GetProductSubscription()
        {
            return await BaseVipAccountViewModel.GetAutoSelectedProductSubscription(this, autoViewManager);
        }
    }
}
