/*
 * Answers questions about a user's product subscriptions from one cached list fetched through the
 * product service. Every query passes through ExecuteSubscriptionOperation, which fetches the list
 * when the cache is empty or forceQuery is set, then runs a selector against the cache. Failures
 * are stored in the returned PassFail instead of being thrown. The cache is not keyed by email and
 * is cleared only by login and logout events. A query for a different address without forceQuery
 * therefore gets the previously fetched list. The HasActive and GetVipAccountInformationAsync
 * methods build on these queries, and Dispose removes the event subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Checkout.Model.OrderProduct;
using Cylera.Mobile.Services.AuthenticationService;
using CyleRa.Checkout.Service.Model;

namespace CyleRa.Checkout.Service.Manager
{
    public class VipAccountManager: IVipAccountManager, IDisposable
    {
        #region - Properties -

        /// <summary>
        /// Null means the list is not loaded. If the service itself returns null, the next query
        /// fetches again.
        /// </summary>
        protected IList<ProductSubscription> CachedSubscriptions { get; set; }

        protected readonly IAuthenticationService authService;
        protected readonly ICyleRaProductService productService;

        #endregion

        #region - Constructor -

        public VipAccountManager(IAuthenticationService authService, ICyleRaProductService productService)
        {
            this.authService = authService ?? throw new ArgumentNullException(nameof(authService));
            this.productService = productService ?? throw new ArgumentNullException(nameof(productService));

            // Events are subscribed at construction, so the cache is reset on every login and
            // logout until Dispose runs.
            RegisterAuthenticationEvents();
        }

        #endregion

        #region - Dispose & Register/Unregister Events -

        public virtual void Dispose()
        {
            UnregisterAuthenticationEvents();
        }

        protected void RegisterAuthenticationEvents()
        {
            authService.AuthenticationSuccess += OnAuthenticationLogInSuccess;
            authService.LogOutSuccess += OnAuthenticationLogOutSuccess;
        }

        protected void UnregisterAuthenticationEvents()
        {
            authService.AuthenticationSuccess -= OnAuthenticationLogInSuccess;
            authService.LogOutSuccess -= OnAuthenticationLogOutSuccess;
        }

        #endregion

        #region - Authentication Changed Event Listeners -

        protected virtual void OnAuthenticationChanged()
        {
            // Clearing the cache makes the next query fetch the list for whoever is now signed in.
            CachedSubscriptions = null;
        }

        protected virtual void OnAuthenticationLogInSuccess(object sender, AuthenticationSuccessEventArgs e) => OnAuthenticationChanged();
        protected virtual void OnAuthenticationLogOutSuccess(object sender, LogOutSuccessEventArgs e) => OnAuthenticationChanged();

        #endregion

        #region - IVipAccountManager -

        public Task<PassFail<IList<ProductSubscription>>> GetAllProductSubscriptions(string emailAddress, bool forceQuery = false)
        {
            return ExecuteSubscriptionOperation(emailAddress, forceQuery, () =>
           {
               // Returns the cached list itself, which may be null.
               return CachedSubscriptions;
           });
        }

        public Task<PassFail<ProductSubscription>> GetActiveProductSubscription(string emailAddress, bool forceQuery = false)
        {
            return ExecuteSubscriptionOperation(emailAddress, forceQuery, () =>
            {
                // Picks the first active subscription in the order the service returned them, or
                // null if none is active.
                return EnumerateSubscriptionsWithPredicate((s) => s.IsActive());
            });
        }

        public Task<PassFail<ProductSubscription>> GetActiveProductSubscriptionOfType(string emailAddress, int productTypeId,  bool forceQuery = false)
        {
            return ExecuteSubscriptionOperation(emailAddress, forceQuery, () =>
            {
                return EnumerateSubscriptionsWithPredicate((s) =>
                {
                    // Reads s.Product for every active subscription it tests. Anything thrown
                    // there ends up in the returned PassFail.
                    return s.IsActive() && s.Product.ProductTypeId == productTypeId;
                });
            });
        }

        public Task<PassFail<ProductSubscription>> GetActiveProductSubscriptionOfType(string emailAddress, int productTypeId, int productId, bool forceQuery = false)
        {
            return ExecuteSubscriptionOperation(emailAddress, forceQuery, () =>
            {
                // Narrows the match further by product id.
                return EnumerateSubscriptionsWithPredicate((s) => s.IsActive() && s.Product.ProductTypeId == productTypeId && s.ProductId == productId);
            });
        }

        public Task<PassFail<bool>> HasActiveSubscription(string emailAddress, bool forceQuery = false)
        {
            // Only the query is deferred in a delegate; HasActiveSubscription awaits it and turns
            // the subscription into a bool.
            return HasActiveSubscription(() => GetActiveProductSubscription(emailAddress, forceQuery));
        }

        public Task<PassFail<bool>> HasActiveSubscriptionOfType(string emailAddress, int productTypeId, bool forceQuery = false)
        {
            return HasActiveSubscription(() => GetActiveProductSubscriptionOfType(emailAddress, productTypeId, forceQuery));
        }

        public Task<PassFail<bool>> HasActiveSubscriptionOfType(string emailAddress, int productTypeId, int productId, bool forceQuery = false)
        {
            return HasActiveSubscription(() => GetActiveProductSubscriptionOfType(emailAddress, productTypeId, productId, forceQuery));
        }

        public async Task<PassFail<VipAccountInformation>> GetVipAccountInformationAsync(string emailAddress, bool forceQuery = false)
        {
            // Data stays null only on failure. Finding no active subscription still produces a
            // VipAccountInformation whose ActiveSubscription is null.
            PassFail<VipAccountInformation> passFail = new PassFail<VipAccountInformation>();

            try
            {
                var innerPassFail = await GetActiveProductSubscription(emailAddress, forceQuery);
                // Anything thrown here or while awaiting is stored in passFail.Exception instead
                // of propagating.
                innerPassFail?.ThrowException();
                passFail.Data = new VipAccountInformation
                {
                    EmailAddress = emailAddress,
                    ActiveSubscription = (innerPassFail?.Data)
                };
            }
            catch (Exception e)
            {
                passFail.Exception = e;
            }

            return passFail;
        }

        public async Task<PassFail<VipAccountInformation>> GetVipAccountInformationAsync(int productTypeId, string emailAddress, bool forceQuery = false)
        {
            // Same as the overload above, but the active subscription must have the given product
            // type.
            PassFail<VipAccountInformation> passFail = new PassFail<VipAccountInformation>();

            try
            {
                var innerPassFail = await GetActiveProductSubscriptionOfType(emailAddress, productTypeId, forceQuery);
                innerPassFail?.ThrowException();
                passFail.Data = new VipAccountInformation
                {
                    EmailAddress = emailAddress,
                    ActiveSubscription = (innerPassFail?.Data)
                };
            }
            catch (Exception e)
            {
                passFail.Exception = e;
            }

            return passFail;
        }

        #endregion

        #region - Subscription Helpers -

        protected async Task<PassFail<T>> ExecuteSubscriptionOperation<T>(string emailAddress, bool forceQuery, Func<T> operationResult)
        {
            PassFail<T> passFail = new PassFail<T>();

            try
            {
                // The list is fetched when it was never loaded, was cleared by an authentication
                // change, or forceQuery is true. For example, two calls without force fetch once,
                // and a third call with force fetches again.
                if ((CachedSubscriptions == null) | forceQuery)
                {
                    CachedSubscriptions = await productService.GetProductSubscriptionsAsync(emailAddress);
                }

                // A null selector leaves Data at its default value.
                if (operationResult != null)
                {
                    passFail.Data = operationResult();
                }
            }
            catch (Exception e)
            {
                passFail.Exception = e;
            }
            return passFail;
        }

        protected async Task<PassFail<bool>> HasActiveSubscription(Func<Task<PassFail<ProductSubscription>>> getProductSubscriptionTask)
        {
            PassFail<bool> passFail = new PassFail<bool>();

            try
            {
                if (getProductSubscriptionTask != null)
                {
                    var innerPassFail = await getProductSubscriptionTask();
                    innerPassFail?.ThrowException();
                    // IsActive is checked again on the returned subscription. No subscription
                    // gives false, and so does a null delegate, because Data keeps its default.
                    var hasActiveSubscription = innerPassFail?.Data != null && innerPassFail.Data.IsActive();
                    passFail.Data = hasActiveSubscription;
                }
            }
            catch (Exception e)
            {
                passFail.Exception = e;
            }

            return passFail;
        }

        protected ProductSubscription EnumerateSubscriptionsWithPredicate(Func<ProductSubscription, bool> predicate)
        {
            ProductSubscription filteredSubscription = null;
            // A null cache is treated as empty, so the result is null.
            var enumerableSubscriptions = CachedSubscriptions ?? new List<ProductSubscription>();
            foreach (var subscription in enumerableSubscriptions)
            {
                // Comparing with == true makes a null predicate match nothing instead of throwing.
                if (predicate?.Invoke(subscription) == true)
                {
                    filteredSubscription = subscription;
                    break;
                }
            }
            return filteredSubscription;
        }

        #endregion
    }
}
