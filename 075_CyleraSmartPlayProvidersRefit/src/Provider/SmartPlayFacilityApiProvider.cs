/*
 * Turns calls on an injected Refit facility client into HttpQueryResponse results that carry
 * either the data or the error instead of throwing. Each public method forwards its arguments to
 * one client call; the client, set once in the constructor, is the only state they share. Every
 * method maps failures the same way: a Refit ApiException becomes a SmartPlaySimpleApiException
 * with body and status code, a TaskCanceledException becomes a TimeoutException, and any other
 * exception is wrapped unchanged. GetProductLines alone builds a request body and reduces a list
 * reply to its first item.
 */
using Cylera.Smart.Play.Model.Data;
using Cylera.Smart.Play.Model.DataContracts;
using Cylera.Smart.Play.Model.DataContracts.Relatives;
using Cylera.Smart.Play.Model.Providers;
using Cylera.Smart.Play.Model.Utils;
using Cylera.Smart.Play.Providers.Refit.Refit;
using CyleRa.Mobile.Models;
using CyleRa.Mobile.Models.DataContracts;
using Cylera.Mobile.Services.Common.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Refit;

namespace Cylera.Smart.Play.Providers.Refit.Provider
{
    /// <summary>
    /// SmartPlayFacility provider implements ISmartPlayFacilityApiProvider
    /// </summary>
    public class SmartPlayFacilityApiProvider : ISmartPlayFacilityApiProvider
    {
        /// <summary>
        /// Reference to api
        /// </summary>
        protected readonly ISmartPlayFacilityProviderRefit api;

        /// <summary>
        /// Creates an instance of SmartPlayFacilityApiProvider
        /// </summary>
        /// <param name="api">Api for smartplay facility</param>
        public SmartPlayFacilityApiProvider(ISmartPlayFacilityProviderRefit api)
        {
            // There is no null check; with a null client every method fails inside its try and
            // returns the NullReferenceException wrapped as an error response.
            this.api = api;
        }

        /// <summary>
        /// Gets the nearest facilities for a given channel, location and distance
        /// </summary>
        /// <param name="channel">The identifier for the consumer channel</param>
        /// <param name="currentPosition">The user's current position</param>
        /// <param name="accuracy">The radius in miles that represents the maximum distance that any displayed course should be from the user</param>
        /// <returns>HttpQueryResponse<IList<FacilityVendorDetail>></returns>
        public async Task<HttpQueryResponse<IList<FacilityVendorDetail>>> GetNearByFacilitiesAsync(int channel, Location currentPosition, int accuracy)
        {
            // The catches run from most to least specific, so the general handler only sees
            // exceptions the two earlier clauses did not match.
            try
            {
                // Latitude and longitude are read before any request is sent, so a null
                // currentPosition throws here and comes back through the general catch as an error
                // response without an HTTP call.
                var result = await api.GetNearByFacilitiesAsync(channel, currentPosition.lat, currentPosition.lng, accuracy).ConfigureAwait(true);

                return new HttpQueryResponse<IList<FacilityVendorDetail>>(result);
            }
            catch (ApiException ex)
            {
                // Refit throws ApiException for non-success status codes; the body text and status
                // code are kept in the wrapped exception so callers can inspect the server's
                // reply, and the status code is also passed to the response itself.
                return new HttpQueryResponse<IList<FacilityVendorDetail>>(new SmartPlaySimpleApiException(ex.Content, ex, ex.StatusCode), ex.StatusCode);
            }
            catch (TaskCanceledException ex)
            {
                // HttpClient reports its timeout as a TaskCanceledException, so every cancellation
                // here is reported as a TimeoutException with the original kept as the inner
                // exception.
                return new HttpQueryResponse<IList<FacilityVendorDetail>>(new TimeoutException(ex.Message, ex));
            }
            catch (Exception ex)
            {
                // Anything else, such as a deserialization or null-reference error, is returned as
                // is and without a status code.
                return new HttpQueryResponse<IList<FacilityVendorDetail>>(ex);
            }
        }

        /// <summary>
        /// Gets Facility for a facility
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="facilityId"></param>
        /// <returns>FacilityDetail</returns>
        public async Task<HttpQueryResponse<FacilityDetail>> GetFacilityAsync(int channel, long facilityId)
        {
            try
            {
                // The channel is passed straight through with no range check.
                var result = await api.GetFacilityDetailAsync(channel, facilityId).ConfigureAwait(true);

                return new HttpQueryResponse<FacilityDetail>(result);
            }
            catch (ApiException ex)
            {
                return new HttpQueryResponse<FacilityDetail>(new SmartPlaySimpleApiException(ex.Content, ex, ex.StatusCode), ex.StatusCode);
            }
            catch (TaskCanceledException ex)
            {
                return new HttpQueryResponse<FacilityDetail>(new TimeoutException(ex.Message, ex));
            }
            catch (Exception ex)
            {
                return new HttpQueryResponse<FacilityDetail>(ex);
            }
        }

        /// <summary>
        /// Gets the settings for a course that is part of a vendor
        /// </summary>
        /// <param name="vendorId">The vendor</param>
        /// <param name="courseId">The course</param>
        /// <returns>Course Settings</returns>
        public async Task<HttpQueryResponse<CourseSettings>> GetCourseSettingsAsync(string vendorId, long courseId)
        {
            try
            {
                // This overload takes the vendor as a string first and the course as a long;
                // GetCourseSettingsAsync("v1", 5) resolves here, while GetCourseSettingsAsync(5L,
                // "c") resolves to the ExpandedCourseSettings overload below.
                var result = await api.GetCourseSettingsAsync(vendorId, courseId).ConfigureAwait(true);

                return new HttpQueryResponse<CourseSettings>(result);
            }
            catch (ApiException ex)
            {
                return new HttpQueryResponse<CourseSettings>(new SmartPlaySimpleApiException(ex.Content, ex, ex.StatusCode), ex.StatusCode);
            }
            catch (TaskCanceledException ex)
            {
                return new HttpQueryResponse<CourseSettings>(new TimeoutException(ex.Message, ex));
            }
            catch (Exception ex)
            {
                return new HttpQueryResponse<CourseSettings>(ex);
            }
        }

        /// <summary>
        /// Gets the expandable settings for a course
        /// </summary>
        /// <param name="courseId">The course</param>
        /// <param name="channel">The channel</param>
        /// <returns>Expandable course settings</returns>
        public async Task<HttpQueryResponse<ExpandedCourseSettings>> GetCourseSettingsAsync(long facilityId, string channelId)
        {
            try
            {
                // The client call has its own distinct name, so the two same-named overloads
                // cannot be confused at the API layer.
                var result = await api.GetCourseSettingsWithCourseAndChannelIdAsync(facilityId, channelId).ConfigureAwait(true);

                return new HttpQueryResponse<ExpandedCourseSettings>(result);
            }
            catch (ApiException ex)
            {
                return new HttpQueryResponse<ExpandedCourseSettings>(new SmartPlaySimpleApiException(ex.Content, ex, ex.StatusCode), ex.StatusCode);
            }
            catch (TaskCanceledException ex)
            {
                return new HttpQueryResponse<ExpandedCourseSettings>(new TimeoutException(ex.Message, ex));
            }
            catch (Exception ex)
            {
                return new HttpQueryResponse<ExpandedCourseSettings>(ex);
            }
        }

        /// <summary>
        /// Gets the Facility Vendor Details for a facility
        /// </summary>
        /// <param name="facilityId"></param>
        /// <param name="channelId"></param>
        /// <returns>FacilityVendorDetail</returns>
        public async Task<HttpQueryResponse<FacilityVendorDetail>> GetVendorIdByFacilityId(long facilityId, int channelId)
        {
            try
            {
                // Unlike the expanded course settings call, the channel here is an int.
                var result = await api.GetVendorIdByFacilityId(facilityId, channelId).ConfigureAwait(true);

                return new HttpQueryResponse<FacilityVendorDetail>(result);
            }
            catch (ApiException ex)
            {
                return new HttpQueryResponse<FacilityVendorDetail>(new SmartPlaySimpleApiException(ex.Content, ex, ex.StatusCode), ex.StatusCode);
            }
            catch (TaskCanceledException ex)
            {
                return new HttpQueryResponse<FacilityVendorDetail>(new TimeoutException(ex.Message, ex));
            }
            catch (Exception ex)
            {
                return new HttpQueryResponse<FacilityVendorDetail>(ex);
            }
        }

        /// <summary>
        /// Gets the Product Lines for a facility
        /// </summary>
        /// <param name="facilityId"></param>
        /// <param name="vendorId"></param>
        /// <param name="productLineIds"></param>
        /// <returns>ProductLinesResponse</returns>
        public async Task<HttpQueryResponse<ProductLinesResponse>> GetProductLines(long facilityId, string vendorId, List<int> productLineIds)
        {
            try
            {
                // IncludeOutOfStock is fixed to false, so out-of-stock items are never requested;
                // productLineIds is passed through unchecked, null or empty included.
                var request = new ProductLinesRequest
                {
                    FacilityId = facilityId,
                    IncludeOutOfStock = false,
                    ProductLineIDs = productLineIds
                };

                // The client returns a list, although this method hands back a single
                // ProductLinesResponse.
                List<ProductLinesResponse> result = await api.GetProductLines(request, vendorId).ConfigureAwait(true);

                // Only the first element is kept. A null list yields a null payload, while an
                // empty list makes First throw InvalidOperationException, which the general catch
                // returns as an error response.
                return new HttpQueryResponse<ProductLinesResponse>(result?.First());
            }
            catch (ApiException ex)
            {
                return new HttpQueryResponse<ProductLinesResponse>(new SmartPlaySimpleApiException(ex.Content, ex, ex.StatusCode), ex.StatusCode);
            }
            catch (TaskCanceledException ex)
            {
                return new HttpQueryResponse<ProductLinesResponse>(new TimeoutException(ex.Message, ex));
            }
            catch (Exception ex)
            {
                return new HttpQueryResponse<ProductLinesResponse>(ex);
            }
        }
    }
}
