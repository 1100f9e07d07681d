using System;
using System.Threading.Tasks;
using CyleRa.Compete.Bootstrapping;
using CyleRa.Compete.Util;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using Cylera.Mobile.Services.AuthenticationService;
using System.Net.Http;

namespace CyleRa.Compete.Services.CyleRaAPI
{
    /// <summary>
    /// Puts the signed-in golfer's API token (or a guest's) on the calls marked
    /// CustomerTokenHeader. The authentication service is read from the locator when a call is
    /// made, so the handler can be built before it is registered.
    /// </summary>
    public class CompeteTokenMessageHandler : BaseGnTokenMessageHandler
    {
        public CompeteTokenMessageHandler(HttpMessageHandler innerHandler) : base(innerHandler)
        {
        }

        protected IAuthenticationService AuthenticationService => Locator.Get<IAuthenticationService>();

        protected override async Task<string> FetchGuestApiTokenAsync(string guestEmail)
        {
            var guestToken = await AuthenticationService.GetGuestTokenAsync(guestEmail, true);
            return guestToken?.Result?.Value;
        }

        protected override async Task<string> FetchUserApiTokenAsync()
        {
            var userApiToken = await AuthenticationService.GetUserApiTokenAsync(MinimumRefreshIntervalSeconds / 60);
            return userApiToken?.Value;
        }

        protected override async Task<bool> IsUserAuthenticatedAsync()
        {
            try
            {
                // Stored credentials mark the golfer, as sign-in saves them before it fetches the
                // profile through this handler; IsAuthenticated would fetch that profile again.
                return await AuthenticationService.GetUserCredentialsAsync() != null;
            }
            catch
            {
                // Any failure is taken as signed out, so the guest path is tried.
                return false;
            }
        }

        protected override void OnExceptionLog(Exception ex, string methodName, params (string, string)[] extras)
        {
            ReportingUtil.ReportException(ex, $"{nameof(CompeteTokenMessageHandler)}.{methodName}");
        }
    }
}
