/*
 * Builds the app's remote config set with a local default for every setting, so values can be read
 * before any fetch. Refresh passes the reload on to the config object.
 */
using CyleRa.Model;

namespace CyleRa.Business.RemoteConfigs
{
        public class RemoteConfigService : IRemoteConfigService
        {
                public RemoteConfigData Config { get; protected set; }

                public RemoteConfigService()
                {
                        // Each field pairs a key with the value used until a refresh arrives. The
                        // type argument decides which typed getter GetValue calls, so
                        // AdIntervalInHours must stay long and AdDurationInSeconds double. An int
                        // or float here would always return the default.
                        Config = new RemoteConfigData
                        {
                                EnableAdPage = new RemoteConfigField<bool>(RemoteConfigKey.EnableAdPage, false),
                                EnableAdInterval = new RemoteConfigField<bool>( RemoteConfigKey.EnableAdInterval, false ),
                                AllowVariablesOverride = new RemoteConfigField<bool>(RemoteConfigKey.AllowVariablesOverride, false),
                                MinSupportedVersion = new RemoteConfigField<string>(RemoteConfigKey.MinSupportedVersion, "4.18.0"),
                                AdUnitId = new RemoteConfigField<string>( RemoteConfigKey.AdUnitId, "/00000000/AD_UNIT_ID" ),
                                DefaultButtonText = new RemoteConfigField<string>(RemoteConfigKey.DefaultButtonText, "SKIP" ),
                                DefaultButtonPrimaryColor = new RemoteConfigField<string>(RemoteConfigKey.DefaultButtonPrimaryColor, "#000000"),
                                DefaultButtonLabelColor = new RemoteConfigField<string>(RemoteConfigKey.DefaultButtonLabelColor, "#FFFFFF" ),
                                DefaultProgressBarColor = new RemoteConfigField<string>(RemoteConfigKey.DefaultProgressBarColor, CyleraUiConstant.DefaultAdProgressBarColor),
                                AdDurationInSeconds = new RemoteConfigField<double>( RemoteConfigKey.AdDurationInSeconds, 3d ),
                                AdIntervalInHours = new RemoteConfigField<long>(RemoteConfigKey.AdIntervalInHours, 24L ),
                        };
                }


                public virtual void Refresh()
                {
                        // Config has a protected setter, so a subclass may clear it. The
                        // null-conditional call then makes Refresh do nothing instead of throwing.
                        Config?.Refresh();
                }
        }
}
