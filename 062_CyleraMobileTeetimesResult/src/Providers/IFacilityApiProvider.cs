using System.Threading.Tasks;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.Services.Common.Models;
using Cylera.Mobile.TeetimesResult.Models;

namespace Cylera.Mobile.TeetimesResult.Providers
{
    /// <summary>
    /// Defines the behavior for a Facility Api Provider.
    /// </summary>
    public interface IFacilityApiProvider
    {
        /// <summary>
        /// Gets the FacilityDetails instance with the details from the passed in facilityId.
        /// </summary>
        /// <returns>The FacilityDetails that detailed from the provided Id.</returns>
        /// <param name="facilityid">The Id of the facility.</param>
        Task<QueryResponse<FacilityDetail>> GetFacilityDetails(string facilityid);

        /// <summary>
        /// Gets a ReviewCollection specific to the specified facility
        /// </summary>
        /// <param name="facilityid">The Id of the facility from which reviews are retrieved.</param>
        Task<QueryResponse<ReviewCollection>> GetReviewsByFacility(string facilityid);
    }
}
