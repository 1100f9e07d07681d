/*
 * Reads and sets the Marketing Cloud contact key. Setting stores the key in IDeviceInfoService and
 * then requests the SDK with this object as listener. Ready later reads the stored key back and
 * applies it as the profile id, so the store has to happen before the request.
 */
using System;
using System.Threading.Tasks;
using Android.Runtime;
using Com.Salesforce.Marketingcloud;
using Com.Salesforce.Marketingcloud.Sfmcsdk;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Services.Common;
using CyleRa.Compete.Util;

namespace CyleRa.Mobile.Salesforce.Droid.Providers;

[Preserve(AllMembers = true)]
public class MarketingCloudSubscriberKeyProvider : Java.Lang.Object, CyleRa.Mobile.Salesforce.Providers.IMarketingCloudSubscriberKeyProvider, ISFMCSdkReadyListener
{
    public Task<string> GetSubscriberKey()
    {
        // Stays null when the SDK instance is missing, is not yet usable, or throws; the returned
        // Task is already completed.
        string subscriberKey = null;

        try
        {
            MarketingCloudSdk mcSdk = MarketingCloudSdk.Instance;
            if (mcSdk != null && mcSdk.InitializationStatus.IsUsable)
            {
                subscriberKey = mcSdk.RegistrationManager.ContactKey;
            }
        }
        catch (Exception ex)
        {
            ReportingUtil.ReportException(ex);
        }

        return Task.FromResult(subscriberKey);
    }

    public Task<bool> SetSubscriberKey(string subscriberKey)
    {
        bool isSet = false;

        try
        {
            var deviceInfoService = Locator.Get<IDeviceInfoService>();
            deviceInfoService.SFMCContactKey = subscriberKey;

            SFMCSdk.RequestSdk(this);
            // True means the request was issued, not that Ready has run and applied the key.
            isSet = true;
        }
        catch (Exception ex)
        {
            ReportingUtil.ReportException(ex);
        }

        return Task.FromResult(isSet);
    }

    public void Ready(SFMCSdk sdk)
    {
        var deviceInfoService = Locator.Get<IDeviceInfoService>();
        var contactKey = deviceInfoService.SFMCContactKey;

        sdk.Identity.SetProfileId(contactKey);
    }
}
