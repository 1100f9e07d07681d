using System.Threading.Tasks;
using CyleRa.Mobile.Models.DataContracts;
using Refit;

namespace Cylera.Mobile.TeetimesResult.FacilityApiProvider.Refit
{
    /// <summary>
    /// A facility's details and its reviews.
    /// </summary>
    [Headers("Accept: application/json",
             "AdvancedErrorCodes: true")]
    public interface ICyleRaFacilityDetailsApiRefit
    {
        [Get("/rest/channel/{channelid}/facilities/{facilityid}")]
        Task<FacilityDetail> GetFacilityDetails(string channelid, string facilityid, [AliasAs("expand")] ExpandRequest options);

        [Get("/rest/channel/{channelid}/facilities/{facilityid}/reviews")]
        Task<ReviewCollection> GetReviewsByFacility(string channelid, string facilityid);
    }
}
