/*
 * User sync contract that takes a profile or an email plus a Firebase token, rather than the
 * application id the Refit calls need.
 */
using System.Threading.Tasks;
using Cylera.Mobile.Services.Authentication.Models;

namespace CyleRa.Business.Services.CourseAppsApi
{
    public interface ICourseAppsUserApiService
    {
        Task CreateOrUpdateUser(UserProfile userProfile, string firebaseToken);

        Task UserLoggedIn(string userEmail, string firebaseToken);
    }
}
