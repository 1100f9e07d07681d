/*
 * Connects the app's subscriber-key abstraction to the Marketing Cloud SDK. GetSubscriberKey and
 * SetSubscriberKey touch the SDK only once its initialization status is usable, and they pass any
 * exception to an overridable hook. Setting a key commits it as the contact key, copies it to the
 * module identity and the device info service, and then requests the SDK with this object as the
 * ready listener. When Ready runs, it reads the key back from the device info service and applies
 * it as the profile id. It also stores the registration attributes as one string and gives default
 * profile attributes to configured notification preference items that have no registration
 * attribute yet.
 */
using Android.App;
using Com.Salesforce.Marketingcloud;
using CyleRa.Mobile.Salesforce.Providers;
using SolreZo.AppConfig;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Runtime;
using Com.Salesforce.Marketingcloud.Messages.Iam;
using Com.Salesforce.Marketingcloud.Sfmcsdk.Components.Identity;
using Xamarin.Facebook;
using Xamarin.Facebook.Login;
using CyleRa.Business.Common;
using CyleRa.Business.Services.AppConfig;
using CyleRa.Business;
using Java.Lang;
using Android.Util;
using Com.Salesforce.Marketingcloud.Sfmcsdk;

namespace CyleRa.Mobile.Salesforce.Droid.Providers
{
    public class MarketingCloudSubscriberKeyProvider
        : Java.Lang.Object, IMarketingCloudSubscriberKeyProvider, ISFMCSdkReadyListener
    {
        /// <summary>
        /// Returns the subscriber key from the MarketingCloud SDK
        /// </summary>
        /// <returns></returns>
        public Task<string> GetSubscriberKey()
        {
            // Stays null when the SDK is missing, not usable, or throws, and the task still
            // completes with null.
            string? contactKey = null;

            try
            {
                MarketingCloudSdk mc = MarketingCloudSdk.Instance;

                if (mc != null
                    && mc.InitializationStatus.IsUsable)
                {
                    contactKey = mc.RegistrationManager.ContactKey;
                }
            }
            catch (System.Exception e)
            {
                OnException(e);
            }

            return Task.FromResult(contactKey);
        }

        /// <summary>
        /// Sets the subscriber key with the Marketing Cloud SDK
        /// </summary>
        /// <param name="subscriberKey"></param>
        /// <returns></returns>
        public Task<bool> SetSubscriberKey(string subscriberKey)
        {
            // Stays false when the SDK is not usable or an exception is thrown.
            bool result = false;
            try
            {
                var mc = MarketingCloudSdk.Instance;
                if (mc != null
                    && mc.InitializationStatus.IsUsable)
                {
                    var registration = mc.RegistrationManager;
                    // The result reflects only the commit, and the steps below still run when
                    // Commit returns false.
                    result = registration.Edit()
                        .SetContactKey(subscriberKey)
                        .Commit();

                    mc.ModuleIdentity.ProfileId = subscriberKey;
                    // Ready reads the key back from here, so it must be stored before RequestSdk
                    // is called.
                    Locator.Get<IDeviceInfoService>().SFMCContactKey = subscriberKey;
                    // Passes this object as the listener so that Ready runs once the SDK is
                    // available.
                    SFMCSdk.RequestSdk(this);
                }
            }
            catch (System.Exception e)
            {
                OnException(e);
            }

            return Task.FromResult(result);
        }

        /// <summary>
        /// Does nothing by default, so exceptions from get and set are dropped unless a subclass
        /// overrides this.
        /// </summary>
        protected virtual void OnException(System.Exception e)
        {
        }

        /// <summary>
        /// Called when SFMC SDK is ready for use.
        /// Use this method to update up profile data in your app.
        /// </summary>
        /// <param name="sdk"></param>
        
            public void Ready(SFMCSdk sdk)
            {
                // Things to do once the subscriber key is available
                string? subscriberKey = Locator.Get<IDeviceInfoService>().SFMCContactKey;
                // Applies the key that SetSubscriberKey stored, which may be null if no key was
                // set.
                sdk.Identity.SetProfileId(subscriberKey);

                MarketingCloudSdk mc = MarketingCloudSdk.Instance;

                // A null Configs or Settings gives null here, and the Count check below then skips
                // all the remaining work.
                List<NotificationPreferenceCenterItem> notificationPreferenceCenterItems = AppConfigService.Configs?.Settings?.NotificationCenterItems;

                // For a null list the lifted comparison evaluates to false.
                if (notificationPreferenceCenterItems?.Count > 0)
                {
                    if (mc != null && mc.InitializationStatus.IsUsable)
                    {
                        var attributes = mc.RegistrationManager.Attributes;

                        if (attributes != null && attributes.Count > 0)
                        {
                            var keys = "";

                            foreach (var key in attributes)
                            {
                                // For attributes {a: 1, b: 2} the text becomes "a : 1 |b : 2 |",
                                // with " |" after every entry.
                                keys += key.Key + " : " + key.Value + " |";
                            }

                            Locator.Get<IDeviceInfoService>().SFMCAttributes = keys;
                        }

                        // Yields null when ModuleIdentities is empty or its Values is null.
                        var identity = sdk.Identity.ModuleIdentities.Values?.FirstOrDefault();

                        var identityProperties = identity?.CustomProperties;

                        if (identityProperties != null
                            && identityProperties.Count > 0
                            && identityProperties.ContainsKey("attributes"))
                        {
                            var identityAttributesValue = identityProperties["attributes"];

                            if (identityAttributesValue != null)
                            {
                                var identityAttributes = new JavaDictionary<string, string>(identityAttributesValue.Handle, JniHandleOwnership.DoNotRegister);

                                foreach (var attrib in identityAttributes)
                                {

                                }
                            }
                        }

                        foreach (var notificationPref in notificationPreferenceCenterItems)
                        {
                            // Only keys absent from the registration attributes get a default, so
                            // existing values are kept. When attributes is null, every configured
                            // item gets its default.
                            if (attributes == null || !attributes.ContainsKey(notificationPref.Key))
                            {
                                // The default value is sent as its ToString text.
                                sdk.Identity.SetProfileAttribute(notificationPref.Key, notificationPref.DefaultValue.ToString());
                            }
                        }
                    }
                }
            }
    }
}
