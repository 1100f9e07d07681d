/*
 * Unlike the Refit GetConfigAsync, which takes only an application id, GetConfig also takes the
 * base URL and the API secret.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace CyleRa.Business.Services.CourseAppsApi
{
    public interface ICourseAppsService
    {
        HttpClient GetAuthenticatedHttpClient(int applicationId, string apiSecret);

        Task<string> GetConfig(string baseUrl, int applicationId, string apiSecret);
    }
}
