using System;
using System.Net.Http;
using System.Threading.Tasks;
using CyleRa.Business.Common;
using Cylera.Mobile.Services.AuthenticationService;
using Cylera.Mobile.Services.Authentication.Models;
using CyleRa.Business.Service;
using CyleRa.Mobile.Services.MessageHandler.Refit;

namespace CyleRa.Business.Services.CyleraAPI
{
    /// <summary>
    /// GnTokenMessageHandler logic is simple
    ///  - attach the GnToken from Instance or Cache in every Http Request.
    ///  - make it refetch the GnToken if the current GnToken is Invalid or Expired.
    ///  - make it invalidate Authentication when unautorize errors (401)
    ///   happened to the rare circumtances when the guesttoken is invalid or the usertoken is valid but can't be refetch.
    /// </summary>
	public class GnTokenMessageHandler : BaseGnTokenMessageHandler
    {
		/// <summary>
		/// The services are resolved on every access, not captured, so they only need to be
		/// registered by the time they are first used.
		/// </summary>
		protected IAuthenticationService AuthenticationService => Locator.Get<IAuthenticationService>();
		protected IAlertService          AlertService          => Locator.Get<IAlertService>();
		protected IPlatformService       PlatformService       => Locator.Get<IPlatformService>();

	    protected DateTime lastAlertTime;

		public virtual int MinimumAlertIntervalSeconds => 2;
		/// <summary>
		/// Integer division rounds down, so a refresh interval under 60 seconds gives 0 minutes,
		/// and 90 seconds gives 1.
		/// </summary>
		public virtual int MinimumRefreshIntervalMinutes => MinimumRefreshIntervalSeconds / 60;

        /// <summary>
        /// Locked because token failures invoke ShowAuthentication from background work.
        /// </summary>
        protected DateTime LastAlertTime 
		{
			get { lock (this) { return lastAlertTime; } }
			set { lock (this) { lastAlertTime = value; } }
		}

		#region Constructors

		public GnTokenMessageHandler() {}
		public GnTokenMessageHandler(HttpMessageHandler innherHandler) : base(innherHandler) {}

		#endregion

		#region Initialize
		/// <summary>
		/// Needs to be called once; each call adds another LogOutSuccess subscription.
		/// </summary>
		public virtual void Initialize()
		{
			AuthenticationService.LogOutSuccess += LogOutSuccessHandler;
		}
        #endregion

        #region BaseGnTokenMessageHandler Implementation

        protected override async Task<string> FetchGuestApiTokenAsync(string guestEmail)
        {
            var twitterAccessToken = await AuthenticationService.GetGuestTokenAsync(guestEmail, true);
            // A failed guest token call gives null rather than throwing.
            return twitterAccessToken.Result?.Value;
        }

        protected override async Task<string> FetchUserApiTokenAsync()
        {
            var userApiToken = await AuthenticationService.GetUserApiTokenAsync(MinimumRefreshIntervalMinutes);
            return userApiToken?.Value;
        }

        protected override async Task<bool> IsUserAuthenticatedAsync()
        {
            try
            {
                // Stored credentials mark the golfer: sign-in saves them before it fetches the
                // profile through this handler, while IsAuthenticated still answers the value it
                // kept from before the sign-in.
                return await AuthenticationService.GetUserCredentialsAsync() != null;
            }
            catch
            {
                // Any failure is treated as unauthenticated, so the guest token path is taken.
                return false;
            }
        }

        protected virtual void LogOutSuccessHandler(object sender, LogOutSuccessEventArgs e)
        {
            // Clearing the token and setting the refresh time to MinValue makes the next request
            // fetch a new token.
            ApiToken = null;
            LastTokenRefreshDateTime = DateTime.MinValue;
        }

        protected override void OnExceptionLog(Exception ex, string methodName, params (string, string)[] extras)
		{
			ExceptionService.LogException(ex, nameof(GnTokenMessageHandler), methodName, extras);
        }

        public override void OnRenewalTokenFail(HttpResponseMessage response)
        {
            InvalidateUserCredentials();
        }

        public override void OnInvalidUserCredentials(HttpResponseMessage response)
        {
            InvalidateUserCredentials();
        }

        #endregion

        #region Invalidate user credentials

        protected virtual void InvalidateUserCredentials()
        {
            // Fire-and-forget, so the HTTP pipeline does not wait on logout; exceptions from the
            // task are not observed.
            Task.Run(InvalidateUserCredentialsAsync);
        }

        protected virtual async Task InvalidateUserCredentialsAsync()
		{
			await AuthenticationService.InvalidateAuthenticationAsync();
			// The login UI has to be shown on the UI thread.
			PlatformService.InvokeActionOnUiThread(ShowAuthentication);
		}

        protected virtual void ShowAuthentication()
        {
            var timeDif = (DateTime.Now - LastAlertTime).TotalSeconds;
            // This throttles repeated 401s from concurrent requests to one alert per two seconds,
            // and no alert appears while login is already showing.
            if (!PlatformService.IsLoginViewShowing && timeDif  > MinimumAlertIntervalSeconds)
            {
                ShowLoginAlert();
                LastAlertTime = DateTime.Now;
            }
        }

        #endregion
    }
}
