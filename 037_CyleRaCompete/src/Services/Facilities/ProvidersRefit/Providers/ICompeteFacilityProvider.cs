/*
 * Fetches one facility's details for a channel, wrapped in an HttpQueryResponse rather than
 * returned bare.
 */
using System.Threading.Tasks;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.Services.Common.Models;

namespace CyleRa.Compete.Services.Facilities.ProvidersRefit.Providers
{
    public interface ICompeteFacilityProvider
    {
        Task<HttpQueryResponse<FacilityDetail>> GetFacilityAsync(int channel, long facilityId);
    }
}
