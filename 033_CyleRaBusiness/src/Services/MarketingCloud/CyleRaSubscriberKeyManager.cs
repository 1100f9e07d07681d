/*
 * Subscriber key manager that keeps the base error handling for failed subscriber key updates and
 * also sends those errors to the exception log.
 */
using System;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Common.Providers;
using CyleRa.Business.Service;
using CyleRa.Mobile.Salesforce.Providers;
using CyleRa.Mobile.Salesforce.Services;

namespace CyleRa.Business.Services.MarketingCloud
{
    public class CyleRaSubscriberKeyManager : SubscriberKeyManager
    {
        public CyleRaSubscriberKeyManager(
            ISecureCacheProvider cacheProvider,
            IAuthenticationService authService,
            ICustomerSubscriberKeyProvider customerProvider,
            IMarketingCloudSubscriberKeyProvider marketingCloudProvider) : base(
            cacheProvider,
            authService,
            customerProvider,
            marketingCloudProvider
        )
        {
        }

        protected override void HandleSubscriberKeyUpdateError(Exception ex)
        {
            // Base handling runs first, then the error is logged with class and method names, so
            // an exception thrown by the base handler skips the log.
            base.HandleSubscriberKeyUpdateError(ex);
            ExceptionService.LogException(ex, nameof(CyleRaSubscriberKeyManager), nameof(HandleSubscriberKeyUpdateError));
        }
    }
}
