/*
 * Refit interface whose single method posts a forgot-password request model to the user
 * authenticate forgot endpoint and returns a bodiless Task.
 */
using System.Threading.Tasks;
using CyleRa.Business.Authentication.Models;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels;
using Refit;

namespace CyleRa.Business.Authentication.Services
{
    public interface IAuthenticationCourseAppApiRefit
    {
        [Post("/user/authenticate/forgot")]
        Task SendForgotPasswordRequestAsync(ForgotPasswordRequest model);
    }
}
