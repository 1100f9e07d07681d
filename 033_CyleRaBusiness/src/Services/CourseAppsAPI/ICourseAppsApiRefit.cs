/*
 * Declares the Refit contract for the course-apps backend. Each method maps to one HTTP call under
 * /applications/{applicationId}, with the application id filled into the path. The calls cover app
 * configuration, images, version info, user sync and login, opt-in statuses, check-in instructions
 * and an auth-data lookup.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Business.Services.CourseAppsApi.ApiModels;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels;
using Cylera.Mobile.Force.Upgrade.Model;
using Refit;

namespace CyleRa.Business.Services.CourseAppsApi
{
    public interface ICourseAppsApiRefit
    {
        [Get("/applications/{applicationId}/baseSettings")]
        Task<string> GetConfigAsync(int applicationId);

        [Get("/applications/{applicationId}/images/{type}")]
        Task<string> GetImageUrlAsync(int applicationId, string type);

        /// <summary>
        /// isIOS is not in the route template, so Refit sends it as a query string parameter.
        /// </summary>
        [Get("/applications/{applicationId}/versionInfo")]
        Task<AppVersion> GetVersionInfoAsync(int applicationId, bool isIOS);

        [Post("/applications/{applicationId}/users")]
        Task<User> CreateOrUpdateUser(int applicationId, User userProfile);

        [Post("/applications/{applicationId}/users/login")]
        Task<UserLogin> UserLoggedIn(int applicationId, UserLogin userLogin);

        /// <summary>
        /// Although it reads the current statuses, this is a POST, as is GetBeAuthData below.
        /// </summary>
        [Post("/applications/{applicationId}/users/currentOptSatatuses")]
        Task<OptInProfileStatus> GetOPTSatatuses(int applicationId, OptInProfileStatus optProfile);

        [Post("/applications/{applicationId}/users/saveOptSatatuses")]
        Task<OptInProfileStatus> SaveOPTSatatusesAsync(int applicationId, OptInProfileStatus optProfile);

        [Get("/applications/{applicationId}/checkInInstructions")]
        Task<List<FacilityCheckInInstructions>> GetCheckInInstructions(int applicationId);

        [Post("/applications/{applicationId}/users/getBeAuthData")]
        Task<BeAuthData> GetBeAuthData(int applicationId, OptInProfileStatus profile);
    }
}
