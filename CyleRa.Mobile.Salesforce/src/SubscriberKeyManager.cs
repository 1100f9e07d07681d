using System;
using System.Threading.Tasks;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Common.Providers;
using CyleRa.Mobile.Salesforce.Providers;

namespace CyleRa.Mobile.Salesforce.Services
{
    /// <summary>
    /// Keeps the marketing SDK's subscriber key equal to the signed-in customer's: after each
    /// sign-in the account's key is fetched and, when it differs from the device's, set there.
    /// The last key set is kept in the secure cache, so it is fetched only once per customer.
    /// </summary>
    public class SubscriberKeyManager
    {
        public const string SubscriberKeyCacheKey = "MarketingCloudSubscriberKey";

        protected ISecureCacheProvider CacheProvider { get; }
        protected IAuthenticationService AuthService { get; }
        protected ICustomerSubscriberKeyProvider CustomerProvider { get; }
        protected IMarketingCloudSubscriberKeyProvider MarketingCloudProvider { get; }

        public SubscriberKeyManager(ISecureCacheProvider cacheProvider, IAuthenticationService authService, ICustomerSubscriberKeyProvider customerProvider, IMarketingCloudSubscriberKeyProvider marketingCloudProvider)
        {
            CacheProvider = cacheProvider ?? throw new ArgumentNullException(nameof(cacheProvider));
            AuthService = authService ?? throw new ArgumentNullException(nameof(authService));
            CustomerProvider = customerProvider ?? throw new ArgumentNullException(nameof(customerProvider));
            MarketingCloudProvider = marketingCloudProvider ?? throw new ArgumentNullException(nameof(marketingCloudProvider));

            AuthService.AuthenticationSuccess += (sender, e) => _ = UpdateSubscriberKeyAsync(e?.UserProfile?.EmailAddress);
        }

        public virtual async Task UpdateSubscriberKeyAsync(string customerEmail)
        {
            if (string.IsNullOrWhiteSpace(customerEmail)) return;

            try
            {
                var cachedKey = await CacheProvider.GetObjectAsync<string>(SubscriberKeyCacheKey);
                var deviceKey = await MarketingCloudProvider.GetSubscriberKey();
                if (cachedKey != null && cachedKey == deviceKey) return;

                var customerKey = await CustomerProvider.GetCustomerSubscriberKey(customerEmail);
                if (string.IsNullOrWhiteSpace(customerKey)) return;

                if (customerKey != deviceKey && !await MarketingCloudProvider.SetSubscriberKey(customerKey)) return;

                await CacheProvider.InsertObjectAsync(SubscriberKeyCacheKey, customerKey);
            }
            catch (Exception ex)
            {
                HandleSubscriberKeyUpdateError(ex);
            }
        }

        protected virtual void HandleSubscriberKeyUpdateError(Exception ex)
        {
        }
    }
}
