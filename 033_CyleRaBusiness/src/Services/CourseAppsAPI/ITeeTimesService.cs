/*
 * Declares the app-facing tee-time service. Its calls take a TeeTimesPredicate in place of the
 * loose filter strings of ITeeTimesApiRefit, and they carry no application id. Two calls return
 * their result wrapped in HttpQueryResponse.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels;
using CyleRa.Business.TeetimesResult;
using Cylera.Mobile.Services.Common.Models;
using Cylera.Mobile.TeetimesResult.Models.FacilitySummaryResult;

namespace CyleRa.Business.Services.CourseAppsApi
{
    public interface ITeeTimesService
    {
        Task<HttpQueryResponse<TeeTimeCollectionCourseApp>> GetTeeTimesByFacilities(
            bool isIOS, string email, TeeTimesPredicate predicate, List<int> facilityIds);

        Task<IEnumerable<FacilityFilter>> GetFacilitiesInfo(bool isIOS, List<int> facilityIds);

        /// <summary>
        /// Takes a single facility id, not a list, and returns that facility's rates.
        /// </summary>
        Task<IEnumerable<TeeTimeRateCourseApp>> GetTeeTimeRatesForUser(
            bool isIOS, string email, TeeTimesPredicate predicate, int facilityId);

        Task<HttpQueryResponse<IEnumerable<FacilitySearchCourseApp>>> GetFacilitiesSearch(bool isIOS, TeeTimesPredicate predicate);
    }
}
