/*
 * Chooses which VIP product type to show and rotates through the types the current user may be
 * offered. Signed-out users and signed-in users without an active subscription are offered the
 * default types, active subscribers are offered none, and types whose product is not enabled are
 * then removed. CycleCurrentProduct recomputes that list, moves CurrentProductType to the next
 * entry, fetches the product and price, and raises CurrentProductChanged. The constructor
 * subscribes to login and logout events, which trigger a background recheck that cycles only if
 * the current type is no longer offered. Dispose removes those subscriptions.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;

using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Checkout.Service;

namespace CyleRa.Checkout.VIP
{
    public class VipProductSelector : IDisposable
    {
        /// <summary>
        /// GetDisabledProductTypes checks every type in this list; the list is shared by all
        /// instances.
        /// </summary>
        public static VipProductType[] ProductTypes { get; protected set; } = {
            VipProductType.LanreDorMonthly,
            VipProductType.LanreDorAnnual,
            VipProductType.LanreDorPlus,
            VipProductType.LanreDorUpgrade,
        };

        /// <summary>
        /// Raised after the product and price are updated, on whatever thread ran the cycle; this
        /// is a thread-pool thread when a login or logout triggered it.
        /// </summary>
        public event EventHandler<VipProductType> CurrentProductChanged;

        /// <summary>
        /// While this is None, login and logout do nothing; only a call to CycleCurrentProduct
        /// makes the first selection.
        /// </summary>
        public VipProductType CurrentProductType { get; protected set; } = VipProductType.None;
        public VipProduct CurrentProduct { get; protected set; }
        public decimal? CurrentProductPrice { get; protected set; }

        protected readonly IVipProductProvider productProvider;
        protected readonly IAuthenticationService authService;
        protected readonly IVipAccountManager accountManager;

        public VipProductSelector(IVipProductProvider productProvider,
                                  IAuthenticationService authService,
                                  IVipAccountManager accountManager)
        {
            this.productProvider = productProvider ?? throw new ArgumentNullException(nameof(productProvider));
            this.authService = authService ?? throw new ArgumentNullException(nameof(authService));
            this.accountManager = accountManager ?? throw new ArgumentNullException(nameof(accountManager));

            // The auth service keeps a reference to this selector until Dispose unsubscribes.
            RegisterAuthenticationEvents();
        }
        public virtual void Dispose()
        {
            UnregisterAuthenticationEvents();
        }

        protected void RegisterAuthenticationEvents()
        {
            this.authService.AuthenticationSuccess += OnAuthenticationLogInSuccess;
            this.authService.LogOutSuccess += OnAuthenticationLogOutSuccess;
        }
        protected void UnregisterAuthenticationEvents()
        {
            this.authService.AuthenticationSuccess -= OnAuthenticationLogInSuccess;
            this.authService.LogOutSuccess -= OnAuthenticationLogOutSuccess;
        }

        protected virtual void OnAuthenticationChanged()
        {
            // Fire-and-forget, so the auth event handler returns before the check runs.
            Task.Run(CycleCurrentProductIfNeeded);
        }
        protected virtual void OnAuthenticationLogInSuccess(object sender, AuthenticationSuccessEventArgs e) => OnAuthenticationChanged();
        protected virtual void OnAuthenticationLogOutSuccess(object sender, LogOutSuccessEventArgs e) => OnAuthenticationChanged();

        public virtual async Task CycleCurrentProduct()
        {
            var availableProductTypes = await GetAvailableProductTypes();

            await CycleCurrentProduct(availableProductTypes);
        }
        protected virtual async Task CycleCurrentProductIfNeeded()
        {
            var currentProductType = this.CurrentProductType;
            switch (currentProductType)
            {
                case VipProductType.None:
                    // Do nothing.
                    break;
                default:
                    var availableProductTypes = await GetAvailableProductTypes();

                    // Cycles only when the current type has dropped out of the list; a null list
                    // from an override leaves the selection as it is.
                    if (availableProductTypes?.Contains(currentProductType) == false)
                        await CycleCurrentProduct(availableProductTypes);
                    break;
            }
        }
        protected virtual async Task<bool> CycleCurrentProduct(IList<VipProductType> availableProductTypes)
        {
            var productTypeUpdated = false;

            // Exceptions are caught and not rethrown; if the fetch fails after the type changed,
            // true is still returned but no event is raised.
            try
            {
                // Stored rather than passed, because TrySelectNextProductType reads the property.
                this.AvailableProductTypes = availableProductTypes ?? new List<VipProductType>();

                productTypeUpdated = TrySelectNextProductType();
                if (productTypeUpdated)
                {
                    await UpdateCurrentProduct();

                    this.CurrentProductChanged?.Invoke(this, this.CurrentProductType);
                }
            }
            catch (Exception)
            {
            }

            return productTypeUpdated;
        }
        protected virtual async Task<IList<VipProductType>> GetAvailableProductTypes()
        {
            // Utility function
            var addDefaultProducts = new Action<IList<VipProductType>>((products) =>
            {
                // LanreDorUpgrade is never added, so it is never offered, even when enabled.
                products.Add(VipProductType.LanreDorMonthly);
                products.Add(VipProductType.LanreDorAnnual);
                products.Add(VipProductType.LanreDorPlus);
            });
            var availableProductTypes = (IList<VipProductType>) new List<VipProductType>();

            var isAuthenticated = await this.authService.IsAuthenticated();
            if (isAuthenticated)
            {
                // An active subscriber gets an empty list, so the next cycle sets the type to
                // None.
                var isActive = await HasAnyActiveSubscriptionAsync();
                if (!isActive)
                    addDefaultProducts(availableProductTypes);
            }
            else
            {
                addDefaultProducts(availableProductTypes);
            }

            var disabledProductTypes = GetDisabledProductTypes();
            if (disabledProductTypes != null)
            {
                // Except also drops duplicates while keeping the first-seen order.
                var l = System.Linq.Enumerable.Except(availableProductTypes, disabledProductTypes) ?? new List<VipProductType>();
                availableProductTypes = new List<VipProductType>(l);
            }

            return availableProductTypes;
        }
        protected virtual bool TrySelectNextProductType()
        {
            var arr = this.AvailableProductTypes ?? new List<VipProductType>();
            var curr = this.CurrentProductType;

            // A type that is no longer offered is treated as None, so the next pick is random
            // rather than following its old position.
            if (!arr.Contains(curr))
                curr = VipProductType.None;

            if (arr.Count > 0)
            {
                int next;

                if (curr == VipProductType.None)
                {
                    var random = new Random();
                    // Picks an index from 0 to Count - 1.
                    next = random.Next(0, arr.Count);
                }
                else
                {
                    var currIdx = arr.IndexOf(curr);
                    // Wraps at the end: with Monthly, Annual, Plus and Plus current, index 2 gives
                    // (2 + 1) % 3 = 0, so Monthly is picked. With one entry the same type is
                    // picked, which counts as no change.
                    next = (currIdx + 1) % arr.Count;
                }

                curr = arr[next];
            }
            else
            {
                // An empty list clears the selection, which counts as a change if a type was
                // selected.
                curr = VipProductType.None;
            }

            var productTypeUpdated = (curr != this.CurrentProductType);
            if (productTypeUpdated)
            {
                this.CurrentProductType = curr;
            }

            return productTypeUpdated;
        }
        protected virtual async Task<bool> HasActiveSubscriptionOfType(VipProductType productType)
        {
            var userProfile = await this.authService.GetUserProfileAsync(false);
            var product = this.productProvider?.GetVipProduct(productType);
            // A missing product, profile or email address answers false without calling the
            // account manager.
            if (product == null || string.IsNullOrEmpty(userProfile?.EmailAddress))
                return false;

            var passFail = await this.accountManager.HasActiveSubscriptionOfType(
                                userProfile.EmailAddress, product.ProductTypeId, product.ProductId, false
                            );
            passFail.ThrowException();

            return passFail.Data;
        }

        protected virtual async Task<bool> HasAnyActiveSubscriptionAsync()
        {
            var userProfile = await this.authService.GetUserProfileAsync(false);
            // A profile without an email address is treated as having no subscription, so the
            // default types are offered.
            if (string.IsNullOrEmpty(userProfile?.EmailAddress))
                return false;

            var passFail = await this.accountManager.HasActiveSubscription(userProfile.EmailAddress, true);
            passFail?.ThrowException();

            return passFail.Data;
        }

        protected IList<VipProductType> AvailableProductTypes { get; set; }

        protected virtual ISet<VipProductType> GetDisabledProductTypes()
        {
            var set = new HashSet<VipProductType>();
            foreach (VipProductType productType in VipProductSelector.ProductTypes)
            {
                // Only an explicit true keeps a type enabled; a missing provider, a missing
                // product or false all disable it.
                switch (this.productProvider?.GetVipProduct(productType)?.Enabled)
                {
                    case true:
                        break;

                    default:
                        set.Add(productType);
                        break;
                }
            }
            return set;
        }

        protected virtual async Task UpdateCurrentProduct()
        {
            var (product, price) = await this.productProvider.FetchProductAndProductPriceAsync(this.CurrentProductType);
            this.CurrentProduct = product;
            // A null price leaves CurrentProductPrice null, while the product is still stored.
            this.CurrentProductPrice = price?.Price;
        }
    }
}
