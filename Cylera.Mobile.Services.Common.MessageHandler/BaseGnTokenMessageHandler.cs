using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using CyleRa.Mobile.Services.MessageHandler.Refit;
using Refit;

namespace Cylera.Mobile.Services.Common.MessageHandler
{
    /// <summary>
    /// Sends the customer's API token with every call whose Refit method is marked
    /// <see cref="CustomerTokenHeaderAttribute"/>: the signed-in user's token, or for a guest the
    /// token of the e-mail passed in the <see cref="GuestEmailHeaderAttribute"/> parameter. The
    /// user's token is fetched again once it is older than the refresh interval, and once more when
    /// the server answers 401; a second 401 reports the credentials invalid.
    /// </summary>
    public abstract class BaseGnTokenMessageHandler : DelegatingHandler
    {
        protected BaseGnTokenMessageHandler() { }

        protected BaseGnTokenMessageHandler(HttpMessageHandler innerHandler) : base(innerHandler) { }

        public virtual int MinimumRefreshIntervalSeconds => 600;

        protected string ApiToken { get; set; }

        protected DateTime LastTokenRefreshDateTime { get; set; } = DateTime.MinValue;

        protected abstract Task<string> FetchGuestApiTokenAsync(string guestEmail);

        protected abstract Task<string> FetchUserApiTokenAsync();

        protected abstract Task<bool> IsUserAuthenticatedAsync();

        protected abstract void OnExceptionLog(Exception ex, string methodName, params (string, string)[] extras);

        public virtual void OnRenewalTokenFail(HttpResponseMessage response) { }

        public virtual void OnInvalidUserCredentials(HttpResponseMessage response) { }

        /// <summary>
        /// Tells the user to sign in again; the platform's handler shows it.
        /// </summary>
        protected virtual void ShowLoginAlert() { }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var method = GetRestMethod(request);
            if (method?.GetCustomAttribute<CustomerTokenHeaderAttribute>() == null
                && method?.DeclaringType?.GetCustomAttribute<CustomerTokenHeaderAttribute>() == null)
            {
                return await base.SendAsync(request, cancellationToken);
            }

            var guestEmail = GetGuestEmail(request, method);
            var isUser = string.IsNullOrWhiteSpace(guestEmail) && await IsUserAuthenticatedAsync();

            SetToken(request, isUser ? await GetUserTokenAsync(false) : await GetGuestTokenAsync(guestEmail));
            var response = await base.SendAsync(request, cancellationToken);

            if (isUser && response.StatusCode == HttpStatusCode.Unauthorized)
            {
                var token = await GetUserTokenAsync(true);
                if (token == null)
                {
                    OnRenewalTokenFail(response);
                    return response;
                }

                response.Dispose();
                SetToken(request, token);
                response = await base.SendAsync(request, cancellationToken);
                if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    OnInvalidUserCredentials(response);
                }
            }

            return response;
        }

        protected virtual async Task<string> GetUserTokenAsync(bool forceRefresh)
        {
            if (!forceRefresh && ApiToken != null && (DateTime.Now - LastTokenRefreshDateTime).TotalSeconds < MinimumRefreshIntervalSeconds)
            {
                return ApiToken;
            }

            try
            {
                ApiToken = await FetchUserApiTokenAsync();
                LastTokenRefreshDateTime = DateTime.Now;
            }
            catch (Exception ex)
            {
                OnExceptionLog(ex, nameof(GetUserTokenAsync));
                ApiToken = null;
            }

            return ApiToken;
        }

        protected virtual async Task<string> GetGuestTokenAsync(string guestEmail)
        {
            if (string.IsNullOrWhiteSpace(guestEmail))
            {
                return null;
            }

            try
            {
                return await FetchGuestApiTokenAsync(guestEmail);
            }
            catch (Exception ex)
            {
                OnExceptionLog(ex, nameof(GetGuestTokenAsync), ("guestEmail", guestEmail));
                return null;
            }
        }

        protected virtual void SetToken(HttpRequestMessage request, string token)
        {
            request.Headers.Authorization = string.IsNullOrEmpty(token) ? null : new AuthenticationHeaderValue("Bearer", token);
        }

        protected static MethodInfo GetRestMethod(HttpRequestMessage request)
        {
            return request.Options.TryGetValue(new HttpRequestOptionsKey<RestMethodInfo>(HttpRequestMessageOptions.RestMethodInfo), out var restMethod)
                ? restMethod.MethodInfo
                : null;
        }

        /// <summary>
        /// The guest e-mail goes out as the query value of the marked parameter.
        /// </summary>
        protected static string GetGuestEmail(HttpRequestMessage request, MethodInfo method)
        {
            var parameter = method?.GetParameters().FirstOrDefault(p => p.GetCustomAttribute<GuestEmailHeaderAttribute>() != null);
            if (parameter == null || request.RequestUri == null)
            {
                return null;
            }

            var name = parameter.GetCustomAttribute<AliasAsAttribute>()?.Name ?? parameter.Name;
            var query = request.RequestUri.IsAbsoluteUri ? request.RequestUri.Query : string.Empty;
            foreach (var pair in query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = pair.Split('=', 2);
                if (Uri.UnescapeDataString(parts[0]) == name && parts.Length == 2)
                {
                    return Uri.UnescapeDataString(parts[1]);
                }
            }

            return null;
        }
    }
}
