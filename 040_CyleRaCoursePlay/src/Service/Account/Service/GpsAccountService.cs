using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.CoursePlay.Account.Model;
using CyleRa.CoursePlay.Service.Account.Providers;
using Cylera.Mobile.Services.AuthenticationService;

namespace CyleRa.CoursePlay.Service.Account.Service
{
    /// <summary>
    /// The signed-in user's account at the scoring backend.
    /// </summary>
    public interface IGpsAccountService
    {
        Task<User> GetScoringUserAsync(bool forceFetch = false);

        /// <summary>
        /// Run on sign-in: the scoring account is looked up (or created) afresh and kept.
        /// </summary>
        Task CreateGpsUserAsync() => GetScoringUserAsync(true);
    }

    /// <summary>
    /// Looks the scoring account up by the app user's guid, creates it the first time, and keeps
    /// it on the device for the other course-play services.
    /// </summary>
    public class GpsAccountService : IGpsAccountService
    {
        private readonly IUserAccountGpsApiProvider accountProvider;
        private readonly IAuthenticationService authService;

        public GpsAccountService(IUserAccountGpsApiProvider accountProvider, IAuthenticationService authService)
        {
            this.accountProvider = accountProvider ?? throw new ArgumentNullException(nameof(accountProvider));
            this.authService = authService ?? throw new ArgumentNullException(nameof(authService));
        }

        public ICoursePlayCache Cache { get; set; }

        /// <summary>
        /// Null when nobody is signed in.
        /// </summary>
        public async Task<User> GetScoringUserAsync(bool forceFetch = false)
        {
            var profile = await authService.GetUserProfileAsync();
            if (profile == null)
                return null;

            if (!forceFetch)
            {
                try
                {
                    var kept = await Cache.GetScoringUserAsync();
                    if (kept?.User != null && kept.Guid == profile.Guid)
                        return kept.User;
                }
                catch (KeyNotFoundException)
                {
                }
            }

            var created = await accountProvider.CreateGpsUserAsync(new User { CyleRaUserId = profile.Guid, Handicap = profile.Handicap });
            if (!created.Success)
                throw created.Error;
            var response = await accountProvider.GetGpsUserAsync(profile.Guid);
            if (!response.Success)
                throw response.Error;

            await Cache.SaveScoringUserAsync(new GuidScoringUser { Guid = profile.Guid, User = response.Result });
            return response.Result;
        }
    }
}
