/*
 * Declares a Refit geo lookup that fills query and take into the URL template and adds a
 * RequestKey header next to the interface's Accept header.
 */
using System.Threading.Tasks;
using CyleRa.Mobile.Models;
using CyleRa.Mobile.Service.TeeTimeRateTag;
using Refit;

namespace CyleRa.Business.Services.CyleRaGeoApi
{
    [Preserve]
    [Headers("Accept: application/json")]
    public interface ICyleRaGeoApi
    {
        [Get("/lookup?q={query}&take={take}")]
        [Headers("RequestKey:GeoLookUp")]
        Task<GeoSearchResponse> GeoLookUp(string query, int take);
    }
}
