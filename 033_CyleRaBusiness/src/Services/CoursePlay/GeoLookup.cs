/*
 * Forwards a geo search query to the ICyleRaGeoApi resolved from Locator on each call, passing 25
 * as the second argument.
 */
using System;
using System.Threading.Tasks;
using CyleRa.Business.Services.CyleRaGeoApi;
using CyleRa.CoursePlay.Service.RoundSetup;
using CyleRa.Mobile.Models;

namespace CyleRa.Business.Services.CoursePlay
{
    internal class GeoLookup : IGeoLookup
    {
        public async Task<GeoSearchResponse> LookupAsync(string query)
        {
            var golfNetworkGeoService = Locator.Get<ICyleRaGeoApi>();
            return await golfNetworkGeoService.GeoLookUp(query, 25);
        }
    }
}
