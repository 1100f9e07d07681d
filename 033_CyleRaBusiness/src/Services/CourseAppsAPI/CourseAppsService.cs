/*
 * Builds an HttpClient carrying the x-courseapps-key signature from AuthHelper and uses it through
 * Refit to fetch an application's configuration string. In GetConfig, the base address is set on
 * the HttpClient before the Refit client is created from it.
 */
using CyleRa.Business.Service;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace CyleRa.Business.Services.CourseAppsApi
{
    public class CourseAppsService : ICourseAppsService
    {
        public HttpClient GetAuthenticatedHttpClient(int applicationId, string apiSecret)
        {
            var client = new HttpClient();
            client.DefaultRequestHeaders.Add("x-courseapps-key", AuthHelper.GetHashSignature(applicationId, apiSecret));
            return client;
        }

        public async Task<string> GetConfig(string baseUrl, int applicationId, string apiSecret)
        {
            try
            {
                var httpClient = GetAuthenticatedHttpClient(applicationId, apiSecret);
                httpClient.BaseAddress = new System.Uri(baseUrl);
                var clientConfig = Refit.RestService.For<ICourseAppsApiRefit>(httpClient);
                return await clientConfig.GetConfigAsync(applicationId);
            }
            catch (Exception ex)
            {
                ExceptionService.LogException(ex, nameof(CourseAppsService), nameof(GetConfig));
                // Every failure is logged and returns null, including a malformed baseUrl that
                // makes the Uri constructor throw.
                return null;
            }
        }
    }
}
