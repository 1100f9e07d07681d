using CyleRa.Mobile.Models.DataContracts;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Common.Models;
using Cylera.Mobile.IxraNex.Api;

namespace Cylera.Mobile.TeetimesResult.Providers
{
    /// <summary>
    /// Defines the behavior for a Course Details Api Provider.
    /// </summary>
    public interface ICourseDetailsApiProvider
    {
        /// <summary>
        /// Gets the IxraNexInfo instance with the details from the passed in FacilityId.
        /// </summary>
        /// <returns>The IxraNexInfo that detailed from the provided Id.</returns>
        /// <param name="facilityId">The Id of the facility.</param>
        Task<QueryResponse<IxraNexInfo>> GetSimpleCourseInfo(int facilityId);
    }
}
