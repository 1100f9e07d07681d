using System;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Common.Providers;
using CyleRa.Compete.Util;
using CyleRa.Mobile.Salesforce.Providers;
using CyleRa.Mobile.Salesforce.Services;

namespace CyleRa.Compete.Services.MarketingCloud
{
    /// <summary>
    /// Adds reporting of failed subscriber key updates to the base manager.
    /// </summary>
    public class CyleRaSubscriberKeyManager : SubscriberKeyManager
    {
        public CyleRaSubscriberKeyManager(
            ISecureCacheProvider cacheProvider,
            IAuthenticationService authService,
            ICustomerSubscriberKeyProvider customerProvider,
            IMarketingCloudSubscriberKeyProvider marketingCloudProvider) : base(cacheProvider, authService, customerProvider, marketingCloudProvider)
        {
        }

        protected override void HandleSubscriberKeyUpdateError(Exception ex)
        {
            base.HandleSubscriberKeyUpdateError(ex);
            ReportingUtil.ReportException(ex, nameof(CyleRaSubscriberKeyManager));
        }
    }
}
