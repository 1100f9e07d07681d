using System;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Common.Models;
using Cylera.Mobile.Services.Common.Providers;
using Cylera.Mobile.TeetimesResult.Providers;
using CyleRa.Mobile.Models.DataContracts;

namespace Cylera.Mobile.TeetimesResult.FacilityApiProvider.Refit
{
    /// <summary>
    /// Facility details (with their rating summary and course statistics) and reviews over Refit.
    /// </summary>
    public class FacilityApiProvider : IFacilityApiProvider
    {
        protected readonly ICyleRaFacilityDetailsApiRefit api;
        protected readonly IChannelIdProvider channelIdProvider;

        public FacilityApiProvider(ICyleRaFacilityDetailsApiRefit api, IChannelIdProvider channelIdProvider)
        {
            this.api = api;
            this.channelIdProvider = channelIdProvider;
        }

        public async Task<QueryResponse<FacilityDetail>> GetFacilityDetails(string facilityid)
        {
            try
            {
                var expand = ExpandRequest.Parse("RatingSummary|CourseStatistics");
                return new QueryResponse<FacilityDetail>(await api.GetFacilityDetails(channelIdProvider.ChannelId, facilityid, expand).ConfigureAwait(false));
            }
            catch (Exception ex)
            {
                return new QueryResponse<FacilityDetail>(ex);
            }
        }

        public async Task<QueryResponse<ReviewCollection>> GetReviewsByFacility(string facilityid)
        {
            try
            {
                return new QueryResponse<ReviewCollection>(await api.GetReviewsByFacility(channelIdProvider.ChannelId, facilityid).ConfigureAwait(false));
            }
            catch (Exception ex)
            {
                return new QueryResponse<ReviewCollection>(ex);
            }
        }
    }
}
