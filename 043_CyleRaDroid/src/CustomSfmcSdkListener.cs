/*
 * Connects the Marketing Cloud SDK to the app for in-app messages and the device push token. When
 * the SDK reports ready, the listener registers itself for in-app message events. It then stores
 * the current push token in the device info service through an overridable setter that logs
 * failures. The in-app callbacks only write debug logs, and every message is allowed to show.
 */
using System;
using Android.Util;
using Com.Salesforce.Marketingcloud;
using Com.Salesforce.Marketingcloud.Messages.Iam;
using Com.Salesforce.Marketingcloud.Sfmcsdk;
using CyleRa.Business;
using CyleRa.Business.Common;
using CyleRa.Business.Service;

namespace CyleRa.Droid
{
    public class CustomSfmcSdkListener : Java.Lang.Object, ISFMCSdkReadyListener,
        IInAppMessageManagerEventListener
    {
        public void DidCloseMessage(InAppMessage p0)
        {
            Log.Debug("GnInAppMessageManagerEventListener", "DidCloseMessage");
        }

        public void DidShowMessage(InAppMessage p0)
        {
            Log.Debug("GnInAppMessageManagerEventListener", "DidShowMessage");
        }

        public bool ShouldShowMessage(InAppMessage p0)
        {
            Log.Debug("GnInAppMessageManagerEventListener", "ShouldShowMessage");
            // Returning true lets every in-app message display, with no filtering.
            return true;
        }

        public void Ready(SFMCSdk sdk)
        {
            MarketingCloudSdk.Instance.InAppMessageManager
                .SetInAppMessageListener(this);

            // The null-conditional chain passes null when the SDK instance, push manager or token
            // is missing, so the stored device token becomes null.
            SetDeviceToken(MarketingCloudSdk.Instance?.PushMessageManager
                ?.PushToken);
        }

        /// <summary>
        /// Sets the device token.
        /// </summary>
        /// <param name="deviceToken">The device token.</param>
        protected virtual void SetDeviceToken(string deviceToken)
        {
            // Errors from resolving the service or assigning the token are logged here and not
            // rethrown out of the SDK callback.
            try
            {
                Locator.Get<IDeviceInfoService>().DeviceToken = deviceToken;
            }
            catch (Exception e)
            {
                ExceptionService.LogException(e, nameof(CustomSfmcSdkListener), nameof(SetDeviceToken));
            }
        }
    }
}
