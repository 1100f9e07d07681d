using System;
using System.Net.Http;
using System.Threading.Tasks;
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
        /// <summary>
        /// Places matching the text, at most take of them; the app reads no field of the reply
        /// yet, so it comes back as sent.
        /// </summary>
        [Get("/lookup?q={query}&take={take}")]
        [Headers("RequestKey: GeoLookUp")]
        Task<HttpResponseMessage> GeoLookUp(string query, int take);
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
