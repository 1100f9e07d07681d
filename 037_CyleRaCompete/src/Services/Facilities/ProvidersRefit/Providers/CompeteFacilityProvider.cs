using System;
using System.Threading.Tasks;
using CyleRa.Compete.Services.Facilities.ProvidersRefit.Refit;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.Services.Common.Models;
using Refit;

namespace CyleRa.Compete.Services.Facilities.ProvidersRefit.Providers
{
    public class CompeteFacilityProvider : ICompeteFacilityProvider
    {
        protected readonly ICompeteFacilityProviderRefit api;

        public CompeteFacilityProvider(ICompeteFacilityProviderRefit api)
        {
            this.api = api;
        }

        /// <summary>
        /// Never throws: a failed call comes back inside the response, with the HTTP status when
        /// there is one.
        /// </summary>
        public async Task<HttpQueryResponse<FacilityDetail>> GetFacilityAsync(int channel, long facilityId)
        {
            try
            {
                var result = await api.GetFacilityDetailAsync(channel, facilityId);
                return new HttpQueryResponse<FacilityDetail>(result);
            }
            catch (ApiException apiException)
            {
                return new HttpQueryResponse<FacilityDetail>(apiException, apiException.StatusCode);
            }
            catch (TaskCanceledException te)
            {
                return new HttpQueryResponse<FacilityDetail>(new TimeoutException(te.Message, te));
            }
            catch (Exception e)
            {
                return new HttpQueryResponse<FacilityDetail>(e);
            }
        }
    }
}
