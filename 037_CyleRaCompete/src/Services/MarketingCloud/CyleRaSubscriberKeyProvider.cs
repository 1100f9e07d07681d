using System;
using System.Linq;
using System.Threading.Tasks;
using CyleRa.Compete.Util;
using CyleRa.Mobile.Salesforce.Providers;

namespace CyleRa.Compete.Services.MarketingCloud
{
    /// <summary>
    /// Reads the customer's subscriber key from the CyleRa API. The reply is a small name/value
    /// map; the key is its "SubscriberKey" entry (any casing), or its only entry.
    /// </summary>
    public class CyleRaSubscriberKeyProvider : ICustomerSubscriberKeyProvider
    {
        public const string SubscriberKeyName = "SubscriberKey";

        protected ICyleRaSubscriberKeyApi Api { get; }

        public CyleRaSubscriberKeyProvider(ICyleRaSubscriberKeyApi api)
        {
            Api = api ?? throw new ArgumentNullException(nameof(api));
        }

        public async Task<string> GetCustomerSubscriberKey(string customerEmail)
        {
            try
            {
                var result = await Api.GetCustomerSubscriberKey(customerEmail);
                if (result == null || result.Count == 0) return null;

                var entry = result.FirstOrDefault(x => string.Equals(x.Key, SubscriberKeyName, StringComparison.OrdinalIgnoreCase));
                return entry.Key != null ? entry.Value : (result.Count == 1 ? result.Values.First() : null);
            }
            catch (Exception ex)
            {
                ReportingUtil.ReportException(ex, nameof(GetCustomerSubscriberKey));
                return null;
            }
        }
    }
}
