using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace CyleRa.Mobile.Services.MessageHandler.Refit
{
    /// <summary>
    /// Adds the CustomerToken header to the calls marked with CustomerTokenHeader: the signed-in
    /// customer's token, refetched once it is older than MinimumRefreshIntervalSeconds, or a guest
    /// token for the email given in the GuestEmailHeader parameter. A 401 on a customer call
    /// refetches the token once; a second 401 reports invalid credentials.
    /// </summary>
    public abstract class BaseGnTokenMessageHandler : DelegatingHandler
    {
        public const string CustomerTokenHeader = "CustomerToken";

        protected readonly SemaphoreSlim tokenLock = new SemaphoreSlim(1, 1);

        public string ApiToken { get; protected set; }

        public DateTime LastTokenRefreshDateTime { get; protected set; } = DateTime.MinValue;

        public virtual int MinimumRefreshIntervalSeconds => 25 * 60;

        protected BaseGnTokenMessageHandler()
        {
        }

        protected BaseGnTokenMessageHandler(HttpMessageHandler innerHandler) : base(innerHandler)
        {
        }

        protected abstract Task<string> FetchGuestApiTokenAsync(string guestEmail);

        protected abstract Task<string> FetchUserApiTokenAsync();

        protected abstract Task<bool> IsUserAuthenticatedAsync();

        protected virtual void OnExceptionLog(Exception ex, string methodName, params (string, string)[] extras)
        {
        }

        public virtual void OnRenewalTokenFail(HttpResponseMessage response)
        {
        }

        public virtual void OnInvalidUserCredentials(HttpResponseMessage response)
        {
        }

        /// <summary>
        /// Asks the user to sign in again; the app's own handler shows its prompt.
        /// </summary>
        protected virtual void ShowLoginAlert()
        {
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var method = GetApiMethod(request);
            if (method == null || (method.GetCustomAttribute<CustomerTokenHeaderAttribute>() == null
                && method.DeclaringType.GetCustomAttribute<CustomerTokenHeaderAttribute>() == null))
            {
                return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
            }

            var guestEmail = TakeGuestEmail(request, method);
            var isUser = await IsUserAuthenticatedAsync().ConfigureAwait(false);

            string token;
            if (isUser)
            {
                token = await GetUserTokenAsync(false).ConfigureAwait(false);
                if (token == null)
                {
                    OnRenewalTokenFail(null);
                }
            }
            else if (!string.IsNullOrWhiteSpace(guestEmail))
            {
                token = await FetchGuestApiTokenAsync(guestEmail).ConfigureAwait(false);
            }
            else
            {
                token = null;
            }

            SetToken(request, token);
            var response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);

            if (isUser && response.StatusCode == HttpStatusCode.Unauthorized)
            {
                // The kept token may have been revoked: fetch a new one and try once more.
                token = await GetUserTokenAsync(true).ConfigureAwait(false);
                if (token == null)
                {
                    OnRenewalTokenFail(response);
                    return response;
                }

                var retry = await CloneAsync(request).ConfigureAwait(false);
                SetToken(retry, token);
                response.Dispose();
                response = await base.SendAsync(retry, cancellationToken).ConfigureAwait(false);
                if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    OnInvalidUserCredentials(response);
                }
            }

            return response;
        }

        protected virtual async Task<string> GetUserTokenAsync(bool force)
        {
            await tokenLock.WaitAsync().ConfigureAwait(false);
            try
            {
                var age = DateTime.Now - LastTokenRefreshDateTime;
                if (force || ApiToken == null || age.TotalSeconds > MinimumRefreshIntervalSeconds)
                {
                    try
                    {
                        ApiToken = await FetchUserApiTokenAsync().ConfigureAwait(false);
                        LastTokenRefreshDateTime = ApiToken == null ? DateTime.MinValue : DateTime.Now;
                    }
                    catch (Exception ex)
                    {
                        OnExceptionLog(ex, nameof(GetUserTokenAsync));
                        ApiToken = null;
                        LastTokenRefreshDateTime = DateTime.MinValue;
                    }
                }
                return ApiToken;
            }
            finally
            {
                tokenLock.Release();
            }
        }

        protected static void SetToken(HttpRequestMessage request, string token)
        {
            request.Headers.Remove(CustomerTokenHeader);
            if (!string.IsNullOrWhiteSpace(token))
            {
                request.Headers.TryAddWithoutValidation(CustomerTokenHeader, token);
            }
        }

        /// <summary>
        /// The interface method that built the request, from the names Refit puts in its options.
        /// </summary>
        protected static MethodInfo GetApiMethod(HttpRequestMessage request)
        {
            if (!request.Options.TryGetValue(new HttpRequestOptionsKey<Type>(global::Refit.HttpRequestMessageOptions.InterfaceType), out var interfaceType)
                || !request.Options.TryGetValue(new HttpRequestOptionsKey<string>(global::Refit.HttpRequestMessageOptions.MethodName), out var methodName))
            {
                return null;
            }
            return interfaceType.GetMethods().FirstOrDefault(m => m.Name == methodName);
        }

        /// <summary>
        /// Refit sends an unrouted parameter as a query value: the guest email is read from there
        /// and taken off the address.
        /// </summary>
        protected static string TakeGuestEmail(HttpRequestMessage request, MethodInfo method)
        {
            var parameter = method.GetParameters().FirstOrDefault(p => p.GetCustomAttribute<GuestEmailHeaderAttribute>() != null);
            if (parameter == null || request.RequestUri == null)
            {
                return null;
            }

            var uri = request.RequestUri;
            var query = uri.Query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries).ToList();
            var prefix = Uri.EscapeDataString(parameter.Name) + "=";
            var pair = query.FirstOrDefault(q => q.StartsWith(prefix, StringComparison.Ordinal));
            if (pair == null)
            {
                return null;
            }

            query.Remove(pair);
            var builder = new UriBuilder(uri) { Query = string.Join("&", query) };
            request.RequestUri = uri.IsAbsoluteUri ? builder.Uri : new Uri(builder.Uri.PathAndQuery, UriKind.Relative);
            return Uri.UnescapeDataString(pair.Substring(prefix.Length));
        }

        protected static async Task<HttpRequestMessage> CloneAsync(HttpRequestMessage request)
        {
            var clone = new HttpRequestMessage(request.Method, request.RequestUri) { Version = request.Version };
            foreach (var header in request.Headers)
            {
                clone.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }
            if (request.Content != null)
            {
                var body = await request.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                clone.Content = new ByteArrayContent(body);
                foreach (var header in request.Content.Headers)
                {
                    clone.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }
            foreach (var option in request.Options)
            {
                ((System.Collections.Generic.IDictionary<string, object>)clone.Options)[option.Key] = option.Value;
            }
            return clone;
        }
    }
}
