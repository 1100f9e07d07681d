/*
 * Wraps the injected tee times Refit client, always passing the configured ApplicationId and
 * expanding a TeeTimesPredicate into the API's separate query arguments. GetTeeTimesByFacilities
 * and GetFacilitiesSearch wrap their outcome in HttpQueryResponse. GetFacilitiesInfo and
 * GetTeeTimeRatesForUser instead return an empty sequence on any failure. GetTeeTimeRatesForUser
 * reuses the by-facilities call for a single facility and flattens the rates of every tee time.
 */
using Cylera.Mobile.Services.Common.Models;
using Cylera.Mobile.TeetimesResult.Models.FacilitySummaryResult;
using CyleRa.Business.Services.CourseAppsAPI.ApiModels;
using CyleRa.Business.TeetimesResult;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Refit;
using CyleRa.Model;

namespace CyleRa.Business.Services.CourseAppsApi
{
    public class TeeTimesService : ITeeTimesService
    {
        private readonly ITeeTimesApiRefit _teeTimesApi;

        public TeeTimesService(ITeeTimesApiRefit teeTimesApi)
        {
            // Rejects a null client here, so the problem shows up immediately instead of as an
            // error response or empty list on every call.
            _teeTimesApi = teeTimesApi ?? throw new ArgumentNullException(nameof(teeTimesApi));
        }

        public async Task<HttpQueryResponse<TeeTimeCollectionCourseApp>> GetTeeTimesByFacilities(bool isIOS, string email, TeeTimesPredicate predicate, List<int> facilityIds)
        {
            try
            {
                // Arguments are positional, so their order must match the Refit method's
                // parameters; swapping two of the same type still compiles. A null predicate
                // throws here and reaches the general catch.
                var result = await _teeTimesApi.GetTeeTimesByFacilitiesAsync(
                    CyleraConfigConstant.ApplicationId,
                    predicate.Datemin,
                    predicate.Datemax,
                    isIOS,
                    email,
                    predicate.Pricemin,
                    predicate.Pricemax,
                    predicate.Playercount,
                    predicate.Ratetags,
                    predicate.Timemin,
                    predicate.Timemax,
                    predicate.HoleCount,
                    predicate.Take,
                    predicate.Skip,
                    predicate.Sortby,
                    predicate.Sortdirection,
                    predicate.Ratetype,
                    predicate.Mode,
                    predicate.Tradeonly,
                    facilityIds);

                return new HttpQueryResponse<TeeTimeCollectionCourseApp>(result);
            }
            catch (ApiException ex)
            {
                return new HttpQueryResponse<TeeTimeCollectionCourseApp>(ex, ex.StatusCode);
            }
            catch (Exception ex)
            {
                return new HttpQueryResponse<TeeTimeCollectionCourseApp>(ex);
            }
        }

        public async Task<IEnumerable<FacilityFilter>> GetFacilitiesInfo(bool isIOS, List<int> facilityIds)
        {
            try
            {
                IEnumerable<FacilityFilter> result = await _teeTimesApi.GetFacilitiesAsync(CyleraConfigConstant.ApplicationId, isIOS, facilityIds).ConfigureAwait(false);
                return result;
            }
            catch
            {
                return Enumerable.Empty<FacilityFilter>();
            }
        }

        public async Task<HttpQueryResponse<IEnumerable<FacilitySearchCourseApp>>> GetFacilitiesSearch(bool isIOS, TeeTimesPredicate predicate)
        {
            try
            {
                // Same predicate expansion as the by-facilities call, but it sends no email and no
                // facility list.
                var result = await _teeTimesApi.GetFacilitiesSearch(CyleraConfigConstant.ApplicationId, predicate.Datemin, predicate.Datemax, isIOS,
                    predicate.Pricemin,
                    predicate.Pricemax,
                    predicate.Playercount,
                    predicate.Ratetags,
                    predicate.Timemin,
                    predicate.Timemax,
                    predicate.HoleCount,
                    predicate.Take,
                    predicate.Skip,
                    predicate.Sortby,
                    predicate.Sortdirection,
                    predicate.Ratetype,
                    predicate.Mode,
                    predicate.Tradeonly);

                return new HttpQueryResponse<IEnumerable<FacilitySearchCourseApp>>(result);
            }
            catch (ApiException ex)
            {
                return new HttpQueryResponse<IEnumerable<FacilitySearchCourseApp>>(ex, ex.StatusCode);
            }
            catch (Exception ex)
            {
                return new HttpQueryResponse<IEnumerable<FacilitySearchCourseApp>>(ex);
            }
        }

        public async Task<IEnumerable<TeeTimeRateCourseApp>> GetTeeTimeRatesForUser(bool isIOS, string email, TeeTimesPredicate predicate, int facilityId)
        {
            try
            {
                // Wraps facilityId in a one-element list, e.g. 15 becomes [15], to reuse the
                // by-facilities endpoint for one facility.
                var result = await _teeTimesApi.GetTeeTimesByFacilitiesAsync(
                    CyleraConfigConstant.ApplicationId,
                    predicate.Datemin,
                    predicate.Datemax,
                    isIOS,
                    email,
                    predicate.Pricemin,
                    predicate.Pricemax,
                    predicate.Playercount,
                    predicate.Ratetags,
                    predicate.Timemin,
                    predicate.Timemax,
                    predicate.HoleCount,
                    predicate.Take,
                    predicate.Skip,
                    predicate.Sortby,
                    predicate.Sortdirection,
                    predicate.Ratetype,
                    predicate.Mode,
                    predicate.Tradeonly,
                    new List<int> { facilityId });

                // Flattens every tee time's rates into one list, e.g. 3 tee times with 2 rates
                // each give 6 rates. ToList runs inside the try, so an error during enumeration,
                // such as a null TeeTimes or Rates array, is caught below and returns an empty
                // sequence.
                var rates = result.TeeTimes.SelectMany(x => x.Rates).ToList();
                return rates;
            }
            catch
            {
                return Enumerable.Empty<TeeTimeRateCourseApp>();
            }
        }
    }
}
