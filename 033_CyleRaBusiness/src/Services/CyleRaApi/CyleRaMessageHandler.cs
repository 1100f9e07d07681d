/*
 * Delegating handler that stamps each outgoing request with global headers before passing it
 * inward. SendAsync awaits AddGlobalHeadersAsync, which adds the error-code flag, API credentials,
 * app name, platform and version, campaign metadata and a device session id, then forwards the
 * same request to the inner handler. Every write goes through AddHeader, which trims, skips blank
 * values and replaces an existing header of the same name. Lookups that can fail are caught and
 * logged, so a missing value drops only its own header and the request still goes out.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using CyleRa.Business.Common;
using CyleRa.Business.CyleraApi;
using CyleRa.Business.Service;
using CyleRa.Business.Util;

namespace CyleRa.Business.Services.CyleraAPI
{
    public class CyleRaMessageHandler : DelegatingHandler
    {
        protected IDeviceInfoService DeviceInfoService => Locator.Get<IDeviceInfoService>();
        protected IAppVersionService AppVersionService => Locator.Get<IAppVersionService>();

        /// <summary>
        /// This constructor leaves InnerHandler unset, and DelegatingHandler throws
        /// InvalidOperationException on send until one is assigned.
        /// </summary>
        public CyleRaMessageHandler():base()
        {
        }
        public CyleRaMessageHandler(HttpMessageHandler innherHandler) : base(innherHandler)
        {
        }
        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            request = await AddGlobalHeadersAsync(request);

            var result = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
            return result;
        }
        protected virtual async Task<HttpRequestMessage> AddGlobalHeadersAsync(HttpRequestMessage request)
        {
            AddHeader(request.Headers, GnHttpHeaderConstant.AdvancedErrorCodesHeader, "true");
            AddGnApiCredentialsHeader(request);
            AddAppDetailsHeaders(request);
            AddQuickLinksMetadataHeader(request);
            // Added last; this step never throws, because failures are logged inside it.
            request = await AddDeviceSessionIdHeaderAsync(request);

            return request;
        }

        protected virtual void AddGnApiCredentialsHeader(HttpRequestMessage request)
        {
            AddHeader(request.Headers, GnHttpHeaderConstant.GnApiUserNameHeader, "<API_USER_NAME>");
            AddHeader(request.Headers, GnHttpHeaderConstant.GnApiPasswordHeader, "<API_USER_PASSWORD>");
        }

        protected virtual async Task<HttpRequestMessage> AddDeviceSessionIdHeaderAsync(HttpRequestMessage request)
        {
            try
            {
                var deviceSessionId = await GetDeviceSessionIdAsync();
                AddHeader(request.Headers, GnHttpHeaderConstant.GnDeviceSessionIdHeader, deviceSessionId);
            }
            catch (Exception ex)
            {
                ExceptionService.LogException(ex, nameof(CyleRaMessageHandler), nameof(AddDeviceSessionIdHeaderAsync));
            }

            return request;
        }

        /// <summary>
        /// These headers enable logging and analytics functions in backend microservices
        /// </summary>
        protected virtual void AddAppDetailsHeaders(HttpRequestMessage request)
        {
            try
            {
                // Each AppVersionService read resolves the service from Locator again. An
                // exception skips the rest of this group: for example, a failing Platform read
                // leaves the application name header in place but adds neither platform nor
                // version.
                AddHeader(request.Headers, GnHttpHeaderConstant.GnApiApplicationNameHeader, AppVersionService.AppNameAndVersion);
                AddHeader(request.Headers, GnHttpHeaderConstant.GnApiPlatformHeader, AppVersionService.Platform);
                AddHeader(request.Headers, GnHttpHeaderConstant.GnApiAppVersionHeader, AppVersionService.Version);
            }
            catch (Exception ex)
            {
                ExceptionService.LogException(ex, nameof(CyleRaMessageHandler), nameof(AddAppDetailsHeaders));
            }
        }

        protected virtual void AddQuickLinksMetadataHeader(HttpRequestMessage request)
        {
            try
            {
                AddHeader(request.Headers, GnHttpHeaderConstant.QuickLinksMetadataHeader, QuickLinksAnalyticsUtil.TrackingMetadata);
            }
            catch (Exception ex)
            {
                ExceptionService.LogException(ex, nameof(CyleRaMessageHandler), nameof(AddQuickLinksMetadataHeader));
            }
        }

        protected virtual async Task<string> GetDeviceSessionIdAsync()
        {
            string deviceSessionId;

            try
            {
                deviceSessionId = await DeviceInfoService.GetDeviceInstallationIdAsync();
            }
            catch (Exception ex)
            {
                ExceptionService.LogException(ex, nameof(CyleRaMessageHandler), nameof(GetDeviceSessionIdAsync));
                // A failed installation-id lookup returns a fresh GUID, so each request that hits
                // this path carries a different id.
                deviceSessionId = Guid.NewGuid().ToString();
            }

            return deviceSessionId;
        }

        /// <summary>
        /// Key and value are trimmed, and a null, empty or whitespace key or value adds nothing.
        /// For example, " true " is sent as "true", and a null TrackingMetadata leaves that header
        /// out. Removing before adding means a repeated call replaces the value instead of
        /// appending a second one.
        /// </summary>
        protected virtual HttpRequestHeaders AddHeader(HttpRequestHeaders headers, string headerKey, string headerValue)
        {
            headerKey = headerKey?.Trim();
            headerValue = headerValue?.Trim();

            if (!string.IsNullOrWhiteSpace(headerKey) && !string.IsNullOrWhiteSpace(headerValue))
            {
                if (headers.Contains(headerKey))
                {
                    headers.Remove(headerKey);
                }
                headers.Add(headerKey, headerValue);
            }
            return headers;
        }
    }
}
