/*
 * Extends the base authentication flow in two ways. After the caller's post-login task runs, a GPS
 * user is created. On success, the profile and FirebaseToken are sent to the course-apps user API.
 * Failures in the post-login steps are logged to ExceptionService and not rethrown.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Business.Services.CourseAppsApi;
using CyleRa.Business.Service;
using CyleRa.CoursePlay.Service.Account.Service;
using Cylera.Mobile.Services.Authentication.Models;
using Cylera.Mobile.Services.Authentication.Providers;
using Cylera.Mobile.Services.AuthenticationService;

namespace CyleRa.Business.Services.CoursePlay
{
    public class ScoringAuthenticationService : AuthenticationService
    {
        private readonly ICourseAppsUserApiService _userApiService;
        public string FirebaseToken { get; set; }

        public ScoringAuthenticationService(ICourseAppsUserApiService userApiService,
            IAuthenticationCacheProvider cache, IAuthenticationApiProvider api) : base(cache, api)
        {
            _userApiService = userApiService ?? throw new ArgumentNullException(nameof(userApiService));
            // Stays empty unless a caller sets it before authentication succeeds.
            // OnAuthenticationSuccess sends whatever value it holds at that moment.
            FirebaseToken = string.Empty;
        }

        public override Task AuthenticateUserAsync(string email, string password, Func<Task> externalTask = null)
        {
            // The base always gets a non-null task factory, even when externalTask is null, so the
            // GPS login still runs.
            return base.AuthenticateUserAsync(email, password, () => WrapFuncTaskAsync(externalTask));
        }

        protected virtual Task LoginGpsAsync()
        {
            return Locator.Get<IGpsAccountService>().CreateGpsUserAsync();
        }

        protected virtual async Task WrapFuncTaskAsync(Func<Task> original)
        {
            try
            {
                ExceptionService.SetCustomValue("GNAuthenticated", true);
                var task = original?.Invoke();
                // A null original, or one that returns no task, is skipped.
                if (task != null) await task;
                // Runs only after the caller's task finishes. If that task throws, the GPS account
                // is not created.
                await LoginGpsAsync();
            }
            catch (Exception ex)
            {
                ExceptionService.LogException(ex, nameof(ScoringAuthenticationService), nameof(WrapFuncTaskAsync));
            }
        }

        protected override void OnAuthenticationSuccess(UserProfile userProfile)
        {
            // The user API call is started but not awaited, so the base handler runs at once and
            // any failure of that call is not seen here.
            _userApiService.CreateOrUpdateUser(userProfile, FirebaseToken).ConfigureAwait(false);
            base.OnAuthenticationSuccess(userProfile);
        }
    }
}
