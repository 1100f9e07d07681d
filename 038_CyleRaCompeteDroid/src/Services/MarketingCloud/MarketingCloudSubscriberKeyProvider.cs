/*
 * Reads and writes the Marketing Cloud SDK's contact key, which serves as the subscriber key. Each
 * method yields null or false when the SDK instance is missing or not usable, or when a call
 * throws. Exceptions go to OnException, which does nothing unless a subclass overrides it.
 */
using System;
using System.Threading.Tasks;
using Com.Salesforce.Marketingcloud;
using CyleRa.Mobile.Salesforce.Providers;

namespace CyleRa.Compete.Droid.Services.MarketingCloud
{
    /// <summary>
    /// Subscriber key provider for the Marketing Cloud SDK in Android
    /// </summary>
    public class MarketingCloudSubscriberKeyProvider : IMarketingCloudSubscriberKeyProvider
    {
        public Task<string> GetSubscriberKey()
        {
            string subscriberKey = null;

            try
            {
                var mcsdk = MarketingCloudSdk.Instance;
                // Checking InitializationStatus before touching RegistrationManager avoids using
                // an SDK that has not finished starting; the caller simply gets null.
                if (mcsdk == null || mcsdk.InitializationStatus.IsUsable == false)
                {
                   return Task.FromResult<string>(null);
                }

                var registrationManager = mcsdk.RegistrationManager;

                subscriberKey = registrationManager.ContactKey;

            }
            catch (Exception e)
            {
                OnException(e);
            }

            return Task.FromResult(subscriberKey);
        }

        public Task<bool> SetSubscriberKey(string subscriberKey)
        {
            var result = false;

            try
            {
                var mcsdk = MarketingCloudSdk.Instance;
                if (mcsdk == null || mcsdk.InitializationStatus.IsUsable == false)
                {
                    return Task.FromResult(false);
                }

                var registrationManager = mcsdk.RegistrationManager;

                // Edit, SetContactKey and Commit are chained, and the returned value is Commit's
                // result. If anything throws, result stays false.
                result = registrationManager.Edit().SetContactKey(subscriberKey).Commit();

            }
            catch (Exception e)
            {
                OnException(e);
            }

            return Task.FromResult(result);
        }

        /// <summary>
        /// This empty hook swallows exceptions from both methods; subclasses override it to log or
        /// report them.
        /// </summary>
        protected virtual void OnException(Exception e)
        {

        }
    }
}
