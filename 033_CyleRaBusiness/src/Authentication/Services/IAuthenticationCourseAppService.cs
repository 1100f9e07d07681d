/*
 * Declares the service-level forgot-password call, which takes only an email and reports the
 * outcome as an HttpQueryResponse.
 */
using System.Threading.Tasks;
using CyleRa.Business.Authentication.Models;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels;
using Cylera.Mobile.Services.Common.Models;

namespace CyleRa.Business.Authentication.Services
{
    public interface IAuthenticationCourseAppService
    {
        Task<HttpQueryResponse> SendForgotPasswordRequestAsync(string email);
    }
}
