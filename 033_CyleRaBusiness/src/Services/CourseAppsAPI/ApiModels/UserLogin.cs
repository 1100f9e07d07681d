/*
 * Carries the application id, email, device type and Firebase token for a login request.
 */
using System;

namespace CyleRa.Business.Services.CourseAppsApi.ApiModels
{
   public class UserLogin
    {
        public int ApplicationId { get; set; }
        public string Email { get; set; }
        public Business.Common.Enums.DeviceType DeviceType { get; set; }
        public string FirebaseToken { get; set; }
    }
}
