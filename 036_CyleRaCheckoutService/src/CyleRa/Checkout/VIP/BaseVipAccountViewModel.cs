/*
 * Base view model for VIP account screens: it holds the user's profile and active product
 * subscription and passes each to a view manager as it arrives. Each Refresh method starts a
 * background task that sets busy, awaits the matching Get loader, hands any exception to OnError
 * and then clears busy. Subscription lookups read UserProfile.EmailAddress, so GetUserProfile has
 * to succeed first; otherwise they throw UserProfileNullException. The target product comes from
 * the view manager and falls back to VipConfig.Default. GetAutoSelectedProductSubscription can
 * replace the target with the product of a subscription that was actually found.
 */
using System;
using System.Threading.Tasks;

using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Checkout.Model.OrderProduct;
using CyleRa.Checkout.Service;

namespace CyleRa.Checkout.VIP
{
    public class BaseVipAccountViewModel
    {
        public VipProduct TargetVipProduct
        {
            // Read on every access, so changing the view manager's target changes what
            // GetProductSubscription looks up.
            get => this.accountViewManager?.TargetVipProduct ?? VipConfig.Default;
        }

        public UserProfile UserProfile { get; protected set; }
        public ProductSubscription ProductSubscription { get; protected set; }

        protected readonly IBaseVipAccountViewManager accountViewManager;
        protected readonly IAuthenticationService authService;
        protected readonly IVipAccountManager accountManager;

        public async Task<bool> IsAuthenticated() => await this.authService.IsAuthenticated();

        /// <summary>
        /// False until a subscription has been loaded.
        /// </summary>
        public bool IsVipUser() => ProductSubscription?.IsActive() ?? false;

        public BaseVipAccountViewModel(IBaseVipAccountViewManager accountViewManager,
                                       IAuthenticationService authService,
                                       IVipAccountManager accountManager)
        {
            this.accountViewManager = accountViewManager ?? throw new ArgumentNullException(nameof(accountViewManager));
            this.authService = authService ?? throw new ArgumentNullException(nameof(authService));
            this.accountManager = accountManager ?? throw new ArgumentNullException(nameof(accountManager));
        }

        public void RefreshUserProfile()
        {
            Task.Run(async () =>
            {
                this.accountViewManager.IsBusy(true);

                try
                {
                    await GetUserProfile();
                }
                catch (Exception e)
                {
                    this.accountViewManager.OnError(e);
                }

                this.accountViewManager.IsBusy(false);
            });
        }

        public void RefreshProductSubscription()
        {
            Task.Run(async () =>
            {
                this.accountViewManager.IsBusy(true);

                try
                {
                    await GetProductSubscription();
                }
                catch (Exception e)
                {
                    this.accountViewManager.OnError(e);
                }

                this.accountViewManager.IsBusy(false);
            });
        }

        protected async Task<UserProfile> GetUserProfile()
        {
            // UserProfile is assigned before the null check, so a null result clears an earlier
            // profile and then throws.
            this.UserProfile = await this.authService.GetUserProfileAsync(true);

            if (this.UserProfile == null)
                ThrowUserProfileNullException();

            this.accountViewManager.OnUserProfileReceived(this.UserProfile);

            return this.UserProfile;
        }

        protected virtual Task<ProductSubscription> GetProductSubscription()
        {
            return GetProductSubscriptionWithVipProduct(this.TargetVipProduct);
        }

        protected Task<ProductSubscription> GetProductSubscriptionWithVipProduct(VipProduct vipProduct)
        {
            return GetProductSubscriptionOfType(vipProduct.ProductTypeId, vipProduct.ProductId);
        }

        /// <summary>
        /// With productId null, the lookup matches any product of the type;
        /// GetAutoSelectedProductSubscription uses this to find whichever one the user holds.
        /// </summary>
        protected async Task<ProductSubscription> GetProductSubscriptionOfType(int productTypeId, int? productId = null)
        {
            if (this.UserProfile == null)
                ThrowUserProfileNullException();

            var emailAddress = this.UserProfile.EmailAddress;
            var passFail = productId.HasValue
                         ? await this.accountManager.GetActiveProductSubscriptionOfType(emailAddress, productTypeId, productId.Value, true)
                         : await this.accountManager.GetActiveProductSubscriptionOfType(emailAddress, productTypeId, true);

            // A null result object gives a null subscription instead of an exception.
            var subscription = passFail?.ThrowException()?.Data;

            // The stored subscription is returned even when this lookup found none: if an earlier
            // call stored subscription A and this one finds nothing, A comes back.
            if (TrySetProductSubscription(subscription))
                return this.ProductSubscription;

            return null;
        }

        /// <summary>
        /// Only a non-null value replaces the stored subscription and triggers
        /// OnProductSubscriptionReceived; the result is true whenever any subscription is stored,
        /// whether new or from earlier.
        /// </summary>
        protected bool TrySetProductSubscription(ProductSubscription productSubscription)
        {
            if (productSubscription != null)
            {
                this.ProductSubscription = productSubscription;
                this.accountViewManager.OnProductSubscriptionReceived(this.ProductSubscription);
            }

            return (this.ProductSubscription != null);
        }

        protected void ThrowUserProfileNullException()
            => throw new UserProfileNullException();

        public static async Task<ProductSubscription> GetAutoSelectedProductSubscription(BaseVipAccountViewModel viewModel,
                                                                                          IBaseAutoVipProductSelectViewManager viewManager)
        {
            var productTypeId = viewModel.TargetVipProduct.ProductTypeId;
            var subscription = await viewModel.GetProductSubscriptionOfType(productTypeId, null);

            if (subscription != null)
            {
                // Builds the target from the subscription's own product, so later lookups by type
                // and id match it exactly.
                var vipProduct = new VipProduct
                {
                    ProductTypeId = subscription.Product.ProductTypeId,
                    ProductId = subscription.ProductId
                };
                viewManager.TargetVipProduct = vipProduct;
            }

            return subscription;
        }

        /// <summary>
        /// Thrown when the auth service returns no profile, or when a lookup runs before a profile
        /// is loaded.
        /// </summary>
        public class UserProfileNullException : Exception {}
    }
}
