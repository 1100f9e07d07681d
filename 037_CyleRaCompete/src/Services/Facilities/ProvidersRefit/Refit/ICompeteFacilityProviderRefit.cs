/*
 * Refit generates the HTTP client from this interface, filling {channel} and {facility} in the GET
 * path from the arguments of the same names.
 */
using System.Threading.Tasks;
using CyleRa.Mobile.Models.DataContracts;
using Refit;

namespace CyleRa.Compete.Services.Facilities.ProvidersRefit.Refit
{
    public interface ICompeteFacilityProviderRefit
    {
        [Get("/rest/channel/{channel}/facilities/{facility}")]
        Task<FacilityDetail> GetFacilityDetailAsync(int channel, long facility);
    }
}
