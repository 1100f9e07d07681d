/*
 * Posts an affiliate tracking token to a configured partner URL. PostTrackingTokenAsync ignores
 * blank tokens. Otherwise it builds a DTO from the token, the merchant-change type and the
 * configured partner ID, and posts it as JSON. After a successful post, and only while analytics
 * debug logging is recording, it keeps a copy of the DTO in the secure cache. Failures are logged,
 * not thrown. Posting, debug caching and client creation are virtual so they can be replaced.
 */
using System;
using System.Net.Http;
using System.Reactive.Threading.Tasks;
using System.Text;
using System.Threading.Tasks;
using Akavache;
using CyleRa.Business.AffiliateTracking.Interfaces;
using CyleRa.Business.AffiliateTracking.Models;
using CyleRa.Business.AppDebug.DeveloperMode;
using CyleRa.Business.Service;
using CyleRa.Business.Services.AppConfig;
using SolreZo.AppConfig;
using Newtonsoft.Json;

namespace CyleRa.Business.AffiliateTracking
{
    /// <summary>
    /// The API service for posting affiliate tracking tokens.
    /// </summary>
    public class AffiliateTrackingApiService : IAffiliateTrackingApiService
    {
        /// <summary>
        /// Key under which the most recently posted DTO is stored while debug recording is on; each
        /// post overwrites the previous entry.
        /// </summary>
        public const string DebugAffiliateTrackingLastEventCacheKey = "DebugAffiliateTrackingLastEventCacheKey";

        protected static ISecureBlobCache Cache => Locator.Get<ISecureBlobCache>();
        protected static IAnalyticsDebugLogsService DebugLogsService => Locator.Get<IAnalyticsDebugLogsService>();
        protected static CyleRaConfig Config => AppConfigService.Configs;
        /// <summary>
        /// Configuration is read on every access; a missing config or deep-link section gives a
        /// null URL.
        /// </summary>
        protected static string AffiliateTrackingUrl => Config?.DeepLinkConfig?.AffiliateTrackingPartnerUrl;
        /// <summary>
        /// Falls back to 0 when the configuration or its deep-link section is missing.
        /// </summary>
        protected static long PartnerId => Config?.DeepLinkConfig?.AffiliateTrackingPartnerId ?? default;

        /// <summary>
        /// Posts the tracking token and merchant changed type.
        /// </summary>
        /// <param name="trackingToken">The tracking token</param>
        /// <param name="merchantChangedType">The merchant changed type</param>
        public async Task PostTrackingTokenAsync(string trackingToken, MerchantChangedType merchantChangedType)
        {
            if (string.IsNullOrWhiteSpace(trackingToken))
            {
                return;
            }

            try
            {
                var trackingTokenDto = CreateTrackingTokenDto(trackingToken, merchantChangedType, PartnerId);
                // If the post throws, the debug cache step below is skipped and the exception is
                // logged by the catch.
                await PostAsync(trackingTokenDto);

                // Add to debug cache if recording
                await DebugCacheTrackingTokenAsync(trackingTokenDto);
            }
            catch (Exception ex)
            {
                ExceptionService.LogException(ex: ex, className: nameof(AffiliateTrackingApiService), methodName: nameof(PostTrackingTokenAsync));
            }
        }

        protected virtual async Task PostAsync(AffiliateTrackingTokenDto trackingTokenDto)
        {
            // Newtonsoft honours the DTO's DataContract and DataMember names, so the JSON keys are
            // the snake_case names declared there.
            var content = new StringContent(JsonConvert.SerializeObject(trackingTokenDto), Encoding.UTF8, "application/json");
            // A new client is created and disposed for every post.
            using (var client = CreateHttpClient())
            {
                var response = await client.PostAsync(AffiliateTrackingUrl, content);
                // A non-success status throws HttpRequestException, which reaches the catch in
                // PostTrackingTokenAsync.
                response.EnsureSuccessStatusCode();
            }
        }

        protected virtual async Task DebugCacheTrackingTokenAsync(AffiliateTrackingTokenDto trackingTokenDto)
        {
            if (!DebugLogsService.IsRecording)
            {
                return;
            }

            // ToTask turns the cache's observable into an awaitable task so insert errors surface
            // here.
            await Cache.InsertObject(DebugAffiliateTrackingLastEventCacheKey, trackingTokenDto).ToTask();
        }

        protected virtual HttpClient CreateHttpClient()
        {
            return new HttpClient();
        }

        private AffiliateTrackingTokenDto CreateTrackingTokenDto(string trackingToken, MerchantChangedType merchantChangedType, long partnerId)
        {
            return new AffiliateTrackingTokenDto
            {
                RwgToken = trackingToken,
                MerchantChanged = merchantChangedType,
                ConversionPartnerId = partnerId
            };
        }
    }
}
