/*
 * Builds a Refit client for ICyleRaGeoApi. GetCyleRaGeoApiProvider creates a new handler and
 * HttpClient on each call. GetHttpClient points that client at the geo base URL and adds the key
 * header, so every request from the returned client carries it.
 */
using System;
using System.Net.Http;

using CyleRa.Business.Services.CyleRaApi;
using CyleRa.Business.Util;

using Newtonsoft.Json;

using Refit;

using CyleRaGeoApiConstant = CyleRa.Model.CyleRaGeoApiConstant;

namespace CyleRa.Business.Services.CyleRaGeoApi
{
    public static class CyleRaGeoApiUtil
    {
        public static ICyleRaGeoApi GetCyleRaGeoApiProvider()
        {
            var messageHandler = new HttpClientHandler();
            var httpClient = GetHttpClient(messageHandler);

            // Newtonsoft serialization drops null members, writes no type-name metadata and
            // formats values with the app-wide culture.
            return RestService.For<ICyleRaGeoApi>(
                httpClient,
                new RefitSettings(new NewtonsoftJsonContentSerializer(new JsonSerializerSettings
                {
                    TypeNameHandling = TypeNameHandling.None,
                    NullValueHandling = NullValueHandling.Ignore,
                    Error = (sender, e) =>
                    {
                    },
                    Culture = CyleRaApiBuilder.GlobalCultureInfo
                }))
            {
                UrlParameterFormatter = new DefaultUrlParameterFormatter()
            });
        }
        
        private static HttpClient GetHttpClient(HttpClientHandler messageHandler)
        {
            var httpClientAddress = CyleRaGeoApiConstant.BaseUrl;
            var apiKey = CyleRaGeoApiConstant.ApiToken;

            // Passing false leaves the handler undisposed when this HttpClient is disposed.
            var httpClient = new HttpClient(messageHandler, false)
            {
                BaseAddress = new Uri(httpClientAddress)
            };
            httpClient.DefaultRequestHeaders.Add("X-API-Key", apiKey);

            return httpClient;
        }
    }
}
