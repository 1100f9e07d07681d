/*
 * Android bridge from the shared marketing data updater interface to the Marketing Cloud SDK and
 * the Google advertising ID. The contact key and attribute setters do nothing until
 * MarketingCloudSdk reports that it is ready. Each change is one registration manager edit,
 * committed at once. Any exception is reported to crash reporting rather than thrown, so SDK
 * failures never reach callers.
 */
using Com.Salesforce.Marketingcloud;
using Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Logging;
using Microsoft.Maui.ApplicationModel;
using System;
using System.Threading.Tasks;
using Android.Content;
using CyleRa.Compete.Util;
using ReportingUtil = CyleRa.Compete.Util.ReportingUtil;

namespace CyleRa.Compete.Droid.Services.MarketingCloud
{
    public class ISFMCDataUpdater : Compete.Services.MarketingCloud.ISFMCDataUpdater
    {
        private static Context Context => Platform.AppContext;

        /// <summary>
        /// Runs synchronously even though it returns a Task. A null info object or a null ID gives
        /// an empty string.
        /// </summary>
        public Task<string> GetIDFAAsync() => Task.FromResult(Google.Ads.Identifier.AdvertisingIdClient.GetAdvertisingIdInfo(Context)?.Id ?? string.Empty);

        public void SetContactKey(string contactKey)
        {
            try
            {
                // A call made before the SDK is ready is dropped, not queued, so the key is only
                // stored if it is set again once the SDK is ready.
                if (!MarketingCloudSdk.IsReady)
                {
                    return;
                }
                MarketingCloudSdk.Instance.RegistrationManager.Edit().SetContactKey(contactKey).Commit();
            }
            catch (Exception ex)
            {
                ReportingUtil.ReportException(ex);
            }
        }

        public void SetAttribute(string attributeName, string value)
        {
            try
            {
                if (!MarketingCloudSdk.IsReady)
                {
                    return;
                }
                MarketingCloudSdk.Instance.RegistrationManager.Edit().SetAttribute(attributeName, value).Commit();
            }
            catch (Exception ex)
            {
                ReportingUtil.ReportException(ex);
            }
        }
    }
}
