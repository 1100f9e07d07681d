/*
 * Refit contract for a place lookup that sends a query text and a result count and returns a
 * GeoSearchResponse.
 */
using System.Threading.Tasks;
using CyleRa.Mobile.Models;
using Refit;

namespace CyleRa.Business.Services.CyleRaGeoAPI
{
    [Preserve]
    [Headers("Accept: application/json")]
    public interface ICyleRaGeoApi
    {
        [Headers("RequestKey:GeoLookUp")]
        [Get("/lookup?q={query}&take={take}")]
        Task<GeoSearchResponse> GeoLookUp(string query, int take);
    }
}
