/*
 * Looks up and records a user's marketing-email opt-in for checkout, using the account email when
 * one exists and the guest email otherwise. Status lookups and opt-in submissions run on
 * thread-pool tasks. Their results and failures come back through the two public event handlers
 * rather than as return values. UserOptInStatus keeps the last successful lookup, so later calls
 * that skip or fail the lookup still report that value.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Checkout.Service.Api;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.Services.Common.Providers;

namespace CyleRa.Checkout.Service.Manager.TeeTimeCheckout
{
    public class CheckoutOptinManager
    {
        protected readonly ICyleRaCustomerOptInService customerOptInService;
        protected readonly ICyleRaEmailOptInAccessTokenProvider accessTokenProvider;
        protected readonly IAccountManager accountManager;
        protected readonly IUniversalOptinConfig universalOptinConfig;
        public EventHandler<bool> OnUserOptInStatusReceived;
        public EventHandler<Exception> OnUserOptInStatusError;
        /// <summary>
        /// Null until a lookup returns a value. A skipped or failed lookup leaves the previous
        /// value in place.
        /// </summary>
        public bool? UserOptInStatus { get; protected set; }
        public string AccountEmailAddress
        {
            // Null when the account manager has no email. Trimming only applies to the account
            // email, not to GuestEmailAddress.
            get => accountManager?.EmailAddress?.Trim();
        }
        public string GuestEmailAddress { get; set; }
        protected string EmailAddress
        {
            // The guest email is used only when the trimmed account email is null or empty. For
            // example, an account email of "  " trims to "" and falls back to the guest address.
            get => (!string.IsNullOrEmpty(AccountEmailAddress)) ? AccountEmailAddress : GuestEmailAddress;
        }
        
        public CheckoutOptinManager(ICyleRaCustomerOptInService customerOptInService, IAccountManager accountManager, IUniversalOptinConfig universalOptinConfig, ICyleRaEmailOptInAccessTokenProvider accessTokenProvider)
        {
            this.customerOptInService = customerOptInService ?? throw new ArgumentNullException(nameof(customerOptInService));
            this.accountManager = accountManager ?? throw new ArgumentNullException(nameof(accountManager));
            this.universalOptinConfig = universalOptinConfig ?? throw new ArgumentNullException(nameof(universalOptinConfig));
            this.accessTokenProvider = accessTokenProvider ?? throw new ArgumentNullException(nameof(accessTokenProvider));
        }

        public virtual bool OptinConfigEnabled()
        {
            return universalOptinConfig.IsUniversalOptinEnabled;
        }

        public virtual SubscribeMarketingEmailsRequest UserOptInRequest
        {
            // Each read builds a new request object. Postal code and state are always empty
            // strings, and the source fields come from CustomerOptInResource.
            get => new SubscribeMarketingEmailsRequest()
            {
                PostalCode = string.Empty,
                StateProvince = string.Empty,
                Source = CustomerOptInResource.Source,
                SourceType = CustomerOptInResource.SourceType,
                BusinessUnitID = CustomerOptInResource.BusinessUnitID
            };
        }

        public void TriggerGetUserOptInStatus()
        {
            // Fire-and-forget: the caller gets no task back, and OnUserOptInStatusReceived is
            // raised on a thread-pool thread. Because GetUserOptInStatus catches its own failures,
            // the received event still fires after an error, carrying the cached value or false.
            Task.Run(async () =>
            {
                var status = await GetUserOptInStatus().ConfigureAwait(false);
                OnUserOptInStatusReceived?.Invoke(this, status);
            });
        }

        public bool IsUSBasedAccount()
        {
            // A null country code gives false. Otherwise any casing of "us" matches, for example
            // "US" lowercases to "us".
            return string.Equals(accountManager.AddressCountryCode?.ToLower(), "us");
        }

        public async Task<bool> GetUserOptInStatus()
        {
            try
            {
                // With no usable email, no request is made, and the method returns the cached
                // status or false.
                if (!string.IsNullOrEmpty(EmailAddress))
                {
                    UserOptInStatus = await customerOptInService.GetUserOptinStatusAsync(EmailAddress);
                }
            }
            catch (Exception e)
            {
                // The error is reported but not rethrown, so callers still get a bool back.
                OnUserOptInStatusError?.Invoke(this, e);
            }
            return UserOptInStatus ?? false;
        }

        public void SendCustomerOptIn(bool isOptInElected)
        {
            Task.Run(async () => 
            {
                try
                {
                    // Nothing is sent when the user declines. Opting out never calls the service.
                    if (!string.IsNullOrEmpty(EmailAddress) & isOptInElected)
                    {
                        var body = new CustomerEmailOptInBody(EmailAddress, accessTokenProvider.AccessToken);
                        await customerOptInService.CreateCustomerOptInAsync(body).ConfigureAwait(false);
                    }
                }
                catch (Exception e)
                {
                    // Submission failures share the same error event as status lookups, so
                    // handlers cannot tell the two apart by the event alone.
                    OnUserOptInStatusError?.Invoke(this, e);
                }
            });
        }

    }
}
