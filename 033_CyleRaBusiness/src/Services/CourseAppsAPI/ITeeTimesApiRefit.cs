/*
 * Declares the Refit tee-time calls against the course-apps backend. A POST returns facility
 * filters for a list of facility ids, and a second POST returns tee times for those facilities. A
 * GET searches facilities by the same filters without an id list. Filter values are passed as
 * strings and sent as query parameters, and AliasAs renames a few of the keys.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels;
using CyleRa.Business.TeetimesResult;
using Refit;

namespace CyleRa.Business.Services.CourseAppsApi
{
    public interface ITeeTimesApiRefit
    {
        /// <summary>
        /// isIOS is part of the route here, while the facility ids go in the body.
        /// </summary>
        [Post("/applications/{applicationId}/teetimes/facilities/{isIOS}")]
        Task<IEnumerable<FacilityFilter>> GetFacilitiesAsync(int applicationId, bool isIOS,
            [Body] List<int> facilityIds);

        /// <summary>
        /// Parameters without AliasAs go out under their own names: pricemin stays pricemin, while
        /// minDate is sent as datemin.
        /// </summary>
        [Post("/applications/{applicationId}/teetimes")]
        Task<TeeTimeCollectionCourseApp> GetTeeTimesByFacilitiesAsync(
            int applicationId,
            [AliasAs("datemin")] string minDate,
            [AliasAs("datemax")] string maxDate,
            [AliasAs("isIOS")] bool isIOS,
            [AliasAs("useremail")] string userEmail,
            string pricemin,
            string pricemax,
            string playercount,
            string ratetags,
            string timemin,
            string timemax,
            string holecount,
            string take,
            string skip,
            string sortby,
            string sortdirection,
            string ratetype,
            string mode,
            bool tradeOnly,
            [Body] List<int> facilityIds);

        [Get("/applications/{applicationId}/teetimes/facilitiesSearch")]
        Task<IEnumerable<FacilitySearchCourseApp>> GetFacilitiesSearch(
            int applicationId,
            [AliasAs("datemin")] string minDate,
            [AliasAs("datemax")] string maxDate,
            [AliasAs("isIOS")] bool isIOS,
            string pricemin,
            string pricemax,
            string playercount,
            string ratetags,
            string timemin,
            string timemax,
            string holecount,
            string take,
            string skip,
            string sortby,
            string sortdirection,
            string ratetype,
            string mode,
            bool tradeOnly);
    }
}
