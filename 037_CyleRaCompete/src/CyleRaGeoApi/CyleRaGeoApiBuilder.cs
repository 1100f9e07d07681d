using System;
using System.Net.Http;
using CyleRa.Compete.Util;
using Refit;

namespace CyleRa.Compete.CyleRaGeoApi
{
    /// <summary>
    /// The geo search API (place look-ups), on its own host with its API key.
    /// </summary>
    [Headers("Accept: application/json", "X-API-Key: YOUR_API_KEY")]
    public interface ICyleRaGeoApiRefit
    {
    }

    public class CyleRaGeoApiBuilder
    {
        public static string BaseUrl { get; set; } = "https://geo.example";

        private readonly HttpClient httpClient;

        public CyleRaGeoApiBuilder()
        {
            httpClient = new HttpClient(ReportingUtil.GetPlatformMessageHandler(), disposeHandler: false) { BaseAddress = new Uri(BaseUrl) };
        }

        public ICyleRaGeoApiRefit CyleRaGeoApiRefit => RestService.For<ICyleRaGeoApiRefit>(httpClient);
    }
}
