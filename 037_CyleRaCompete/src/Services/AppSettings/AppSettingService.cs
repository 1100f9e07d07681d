/*
 * Fetches the app's remote settings through the API provider for one fixed app config id and keeps
 * the last successful result in memory. The parameterless overload serves that cache once it is
 * filled; the fields overload always calls the API and overwrites the cache on success. Both
 * return null when the call fails.
 */
using CyleRa.Compete.Services.AppSettings.Model;
using CyleRa.Compete.Services.AppSettings.Providers;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CyleRa.Compete.Services.AppSettings
{
    public class AppSettingService : IAppSettingService
    {
        protected IAppSettingApiProvider appSettingApiProvider;
        protected AppSettingData appSettingData;

        /// <summary>
        /// Equals the wire key of AppSettingData.Sponsors.
        /// </summary>
        public string SettingsAddsKey { get { return "adds"; } }

        public AppSettingService(IAppSettingApiProvider appSettingApiProvider)
        {
            this.appSettingApiProvider = appSettingApiProvider;
            appSettingData = null;
        }

        public async Task<AppSettingData> GetAppSettingDataAsync(){
            
            // A failed fetch leaves the cache null, so the next call tries again instead of
            // keeping the failure.
            if (appSettingData == null){
                
                var response = await appSettingApiProvider.GetAppSettingsAsync("cylera_compete_droid_prod");
                if (response.Success)
                {
                    appSettingData = response.Result;
                    return appSettingData;
                }

            }else{
                return appSettingData;
            }
                       
            return DefaultConfigurationSetting();
        }

        public async Task<AppSettingData> GetAppSettingDataAsync(List<string> fields)
        {
            var response = await appSettingApiProvider.GetAppSettingsAsync("cylera_compete_droid_prod", fields);
            if (response.Success){
                appSettingData = response.Result;
                return appSettingData;
            }
            return DefaultConfigurationSetting();
        }

        AppSettingData DefaultConfigurationSetting()
        {
            return null;
        }
    }
}
