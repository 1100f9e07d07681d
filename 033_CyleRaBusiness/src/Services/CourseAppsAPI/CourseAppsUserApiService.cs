/*
 * Sends a user's details and Firebase token to the course apps API through an injected Refit
 * client. CreateOrUpdateUser builds a User from the profile, and UserLoggedIn builds a UserLogin
 * from the email. Both use the configured ApplicationId and always report the device as Android.
 * Both log and swallow any exception, so callers never see a failure.
 */
using CyleRa.Business.Service;
using CyleRa.Business.Services.CourseAppsApi.ApiModels;
using Cylera.Mobile.Services.Authentication.Models;
using CyleRa.Model;
using System;
using System.Threading.Tasks;

namespace CyleRa.Business.Services.CourseAppsApi
{
    public class CourseAppsUserApiService : ICourseAppsUserApiService
    {
        private readonly ICourseAppsApiRefit _client;

        public CourseAppsUserApiService(ICourseAppsApiRefit client)
        {
            // A null client fails here at construction rather than when the first request is made.
            _client = client ?? throw new ArgumentNullException(nameof(client));
        }

        public async Task CreateOrUpdateUser(UserProfile userProfile, string firebaseToken)
        {
            try
            {
                int appId = CyleraConfigConstant.ApplicationId;
                var type = Common.Enums.DeviceType.Android;
                var user = new User();
                user.MapFromBusinessObject(userProfile, appId, type, firebaseToken);
                // ConfigureAwait(false) lets the continuation run without returning to the
                // caller's captured context.
                await _client.CreateOrUpdateUser(appId, user).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                ExceptionService.LogException(ex, nameof(CourseAppsUserApiService), nameof(CreateOrUpdateUser));
            }
        }

        public async Task UserLoggedIn(string userEmail, string firebaseToken)
        {
            try
            {
                int appId = CyleraConfigConstant.ApplicationId;
                var type = Common.Enums.DeviceType.Android;
                var user = new UserLogin()
                {
                    ApplicationId = appId,
                    Email = userEmail,
                    DeviceType = type,
                    FirebaseToken = firebaseToken
                };
                await _client.UserLoggedIn(appId, user).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                ExceptionService.LogException(ex, nameof(CourseAppsUserApiService), nameof(UserLoggedIn));
            }
        }
    }
}
