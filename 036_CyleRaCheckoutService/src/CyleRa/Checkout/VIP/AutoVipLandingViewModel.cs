/*
 * Landing view model that differs from VipLandingViewModel only in how the subscription is
 * fetched: it uses the base helper for an automatically selected subscription, driven by the auto
 * view manager.
 */
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Checkout.Service;
using Cylera.Mobile.Services.AuthenticationService;
using System;
using System.Threading.Tasks;

namespace CyleRa.Checkout.VIP
{
    public class AutoVipLandingViewModel : VipLandingViewModel
    {
        /// <summary>
        /// Kept as the derived interface type because the base field is typed as
        /// IVipLandingViewManager and cannot reach the auto-selection members.
        /// </summary>
        protected readonly IAutoVipLandingViewManager autoViewManager;
        public AutoVipLandingViewModel(IAutoVipLandingViewManager autoViewManager, IAuthenticationService authService, IVipAccountManager accountManager) : base(autoViewManager, authService, accountManager)
        {
            this.autoViewManager = autoViewManager ?? throw new ArgumentNullException(nameof(autoViewManager));
        }

        /// <summary>
        /// GetIsVip in the base awaits this only for a profile with an email, and it discards the
        /// result.
        /// </summary>
        protected override async Task<ProductSubscription> GetProductSubscription()
        {
            return await GetAutoSelectedProductSubscription(this, autoViewManager);
        }
    }
}
