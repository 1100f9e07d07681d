/*
 * Fetches the app's version configuration through the injected Refit client for the configured
 * ApplicationId, always sending isIOS as false. Any exception is logged and the method returns
 * default(AppVersion), so callers must handle that value as "no configuration".
 */
using CyleRa.Business.Service;
using CyleRa.Business.Services.CourseAppsApi;
using Cylera.Mobile.Force.Upgrade.Model;
using CyleRa.Model;
using System;
using System.Threading.Tasks;

namespace CyleRa.Business.Services.CourseAppsApi
{
    public class AppVersionApiProvider : IAppVersionApiProvider
    {
        private const int RequestTimeout = 10;
        private readonly ICourseAppsApiRefit _client;

        public AppVersionApiProvider(ICourseAppsApiRefit client)
        {
            _client = client;
        }

        public async Task<AppVersion> GetAppVersionConfiguration()
        {
            var versionConfigurationResult = default(AppVersion);

            const bool isIOS = false;
            try
            {
                versionConfigurationResult = await _client.GetVersionInfoAsync(CyleraConfigConstant.ApplicationId, isIOS);
            }
            catch (Exception ex)
            {
                ExceptionService.LogException(ex, nameof(AppVersionApiProvider), nameof(GetAppVersionConfiguration));
            }

            return versionConfigurationResult;
        }
    }
}
