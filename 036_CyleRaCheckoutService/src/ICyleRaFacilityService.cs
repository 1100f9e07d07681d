using System.Threading.Tasks;
using CyleRa.Mobile.Models.DataContracts;

namespace CyleRa.Checkout.Service
{
    public interface ICyleRaFacilityService
    {
        /// <summary>
        /// This will get the facility details.
        /// </summary>
        /// <param name="facilityId">The selected facility id</param>
        /// <param name="expandRatings">Include Ratings within the properties array.</param>
        /// <returns>The returned facility details.</returns>
        Task<FacilityDetail> GetFacilityDetailAsync(int facilityId, bool expandRatings = true);
    }
}
