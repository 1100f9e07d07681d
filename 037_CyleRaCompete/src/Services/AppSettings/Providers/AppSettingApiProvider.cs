/*
 * Calls the Refit config API and turns every outcome into an HttpQueryResponse instead of
 * throwing: a success carries the unwrapped settings, a failure carries the exception.
 */
using CyleRa.Compete.Services.AppSettings.Model;
using CyleRa.Compete.Services.AppSettings.Refit;
using Cylera.Mobile.Services.Common.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CyleRa.Compete.Services.AppSettings.Providers
{
    public class AppSettingApiProvider : CyleRa.Compete.Services.AppSettings.Providers.IAppSettingApiProvider
    {
        protected IAppSettingApiRefit api;

        public AppSettingApiProvider(IAppSettingApiRefit api)
        {
            this.api = api;
        }

        public async Task<HttpQueryResponse<AppSettingData>> GetAppSettingsAsync(string appId, List<string> fields = null)
        {
            try
            {

                // A null field list is sent as an empty list, so the body always has a Fields
                // array.
                var request = new AppSettingRequest{Fields = fields ?? new List<string>()};
                
                var data = await api.GetAppConfigAsync(appId, request);
                return new HttpQueryResponse<AppSettingData>(data.AppSettings);
            }
            catch (global::Refit.ApiException apiException)
            {
                return new HttpQueryResponse<AppSettingData>(apiException);
            }
            catch (TaskCanceledException taskCanceledException)
            {
                // HttpClient reports a timeout as TaskCanceledException; wrapping it as
                // TimeoutException keeps the original as the inner exception.
                var timeoutException = new TimeoutException(taskCanceledException.Message, taskCanceledException);
                return new HttpQueryResponse<AppSettingData>(timeoutException);
            }
            catch (Exception exception)
            {
                // Must stay after the narrower catches, since C# rejects a general catch placed
                // before a more specific one.
                return new HttpQueryResponse<AppSettingData>(exception);
            }
        }

    }
}
