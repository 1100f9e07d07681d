/*
 * Works out the analytics switch, session length and batch interval once, lazily, the first time
 * any property is read. A local override saved in the device's instant cache wins when its flag
 * parses as true. Otherwise values come from the remote app configuration, and if that read fails,
 * from built-in defaults. SaveLocalSettings writes the override to the cache, and ClearLocalCache
 * resets it and marks the settings to be worked out again on the next read.
 */
using System;
using CyleRa.Business.Services;
using CyleRa.Business.Services.AppConfig;
using SolreZo.AppConfig;

namespace CyleRa.Business.Common
{
    public class CustomAnalyticsSettings  : ICustomAnalyticsSettings
    {
        protected const string OverrideCustomAnalyticsConfigKey = "customOverrideAnalyticsConfigKey"; 
        protected const string SessionDurationInMinutesKey = "customAnalyticsSessionDurationInMinutesKey"; 
        protected const string BatchIntervalInMinutesKey = "customAnalyticsBatchIntervalInMinutesKey"; 
        /// <summary>
        /// Defaults are 1440 minutes (24 hours) for a session and 360 minutes (6 hours) for a batch
        /// interval.
        /// </summary>
        public const int SessionDurationInMinutesDefault = 24 * 60;
        public const int BatchIntervalInMinutesDefault = 6 * 60;

        bool enabled;
        bool isOverrideEnabled;
        int sessionDurationInMinutes;
        int batchIntervalInMinutes;
        /// <summary>
        /// Set once Initialize finishes by any path, so later reads return the held values without
        /// touching the cache or config again.
        /// </summary>
        protected bool initialized = false;

        /// <summary>
        /// Resolved through Locator on each access, so Initialize reads through whatever service is
        /// registered at that moment.
        /// </summary>
        protected virtual IDeviceInfoService DeviceInfoService => Locator.Get<IDeviceInfoService>();


        public bool Enabled
        {
            get
            {
                // Each getter calls Initialize and the setters do not, so values set before the
                // first read can be overwritten by it.
                Initialize();
                return enabled;
            }
            protected set
            {
                enabled = value;
            }
        }

        public int SessionDurationInMinutes
        {
            get
            {
                Initialize();
                return sessionDurationInMinutes;
            }
            protected set
            {
                sessionDurationInMinutes = value;
            }
        }

        public int BatchIntervalInMinutes
        {
            get
            {
                Initialize();
                return batchIntervalInMinutes;
            }
            protected set
            {
                batchIntervalInMinutes = value;
            }
        }

        public bool IsOverrideEnabled
        {
            get
            {
                Initialize();
                return isOverrideEnabled;
            }
            protected set
            {
                isOverrideEnabled = value;
            }
        }

        protected virtual void Initialize()
        {
            if (initialized) return;

            try
            {
                var shouldOverrideStr = DeviceInfoService.ReadInstantCachedKey(OverrideCustomAnalyticsConfigKey);
                // A missing or unparsable flag, or "False", goes to the else branch.
                if (bool.TryParse(shouldOverrideStr, out var shouldOverride) && shouldOverride)
                {
                    Enabled = true;
                    IsOverrideEnabled = true;

                    var sessionDurationInMinutesStr = DeviceInfoService.ReadInstantCachedKey(SessionDurationInMinutesKey);
                    // Zero, negative or unparsable values fall back to the default.
                    if (int.TryParse(sessionDurationInMinutesStr, out var sessionDurationInMinutes) && sessionDurationInMinutes > 0)
                    {
                        SessionDurationInMinutes = sessionDurationInMinutes;
                    }
                    else
                    {
                        SessionDurationInMinutes = SessionDurationInMinutesDefault;
                    }


                    var batchIntervalInMinutesStr = DeviceInfoService.ReadInstantCachedKey(BatchIntervalInMinutesKey);
                    if (int.TryParse(batchIntervalInMinutesStr, out var batchIntervalInMinutes) && batchIntervalInMinutes > 0)
                    {
                        BatchIntervalInMinutes = batchIntervalInMinutes;
                    }
                    else
                    {
                        BatchIntervalInMinutes = BatchIntervalInMinutesDefault;
                    }
                }
                else
                {
                    // Throwing sends control to the catch, so the no-override case and any read
                    // failure share the remote-config path.
                    throw new Exception("use default creds");
                }
            }
            catch
            {
                ResetUsingRemoteConfigs();
            }
            // Marked initialized even after a fallback, so the read is not repeated until
            // ClearLocalCache clears the flag.
            initialized = true;
        }

        protected virtual void ResetUsingRemoteConfigs()
        {
            try
            {
                // This path does not set IsOverrideEnabled, so it keeps its current value.
                CustomAnalyticsConfig analyticsConfig = AppConfigService.Configs.CustomAnalyticsConfig;
                // A null config turns analytics off.
                Enabled = analyticsConfig?.Enabled ??  false;
                // Hours become minutes; for example SessionDurationInHours 2 gives 120. A null
                // config or a value of zero or less gives the default, because a lifted comparison
                // with null is false.
                SessionDurationInMinutes = analyticsConfig?.SessionDurationInHours > 0 ? analyticsConfig.SessionDurationInHours * 60 : SessionDurationInMinutesDefault;
                BatchIntervalInMinutes = analyticsConfig?.BatchIntervalInHours > 0 ? analyticsConfig.BatchIntervalInHours * 60 : BatchIntervalInMinutesDefault;
            }
            catch
            {
                // Reached if reading AppConfigService.Configs throws.
                RestoreDefaults();
            }
        }

        protected virtual void RestoreDefaults()
        {
            Enabled = false;
            IsOverrideEnabled = false;
            SessionDurationInMinutes = SessionDurationInMinutesDefault;
            BatchIntervalInMinutes = BatchIntervalInMinutesDefault;
        }

        public virtual void SaveLocalSettings(bool enabled, int sessionDurationInMinutes, int batchIntervalInMinutes)
        {
            Enabled = enabled;
            IsOverrideEnabled = enabled;
            SessionDurationInMinutes = sessionDurationInMinutes;
            BatchIntervalInMinutes = batchIntervalInMinutes;
            // Values are stored through bool.ToString and int.ToString, which Initialize reads
            // back with TryParse; bool.TryParse accepts "True" in any case.
            DeviceInfoService.SaveKeyInInstantCache(OverrideCustomAnalyticsConfigKey, IsOverrideEnabled.ToString());
            DeviceInfoService.SaveKeyInInstantCache(SessionDurationInMinutesKey, SessionDurationInMinutes.ToString());
            DeviceInfoService.SaveKeyInInstantCache(BatchIntervalInMinutesKey, BatchIntervalInMinutes.ToString());

            // Turning the override off at once replaces the in-memory values with remote ones,
            // while the values just written stay in the cache.
            if (!enabled)
            {
                ResetUsingRemoteConfigs();
            }
        }

        public virtual void ClearLocalCache()
        {
            // Writes a disabled override with default values, then clears initialized so the next
            // read runs Initialize again; with the flag false, that read takes the remote-config
            // path.
            SaveLocalSettings(false, SessionDurationInMinutesDefault, BatchIntervalInMinutesDefault);
            initialized = false;
        }

    }
}
