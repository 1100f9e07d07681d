/*
 * Adapts a Refit-generated activity-feed client into calls that report failure as a value instead
 * of throwing. Every method forwards its arguments to the injected client and awaits the reply. A
 * reply whose IsSuccessful is false becomes an error result carrying its ErrorMessage. A Refit
 * ApiException becomes an error result that keeps its HTTP status code, and any other exception
 * becomes an error result without one. Callers therefore inspect the returned HttpQueryResponse
 * rather than wrapping each call in try/catch; the class keeps no state between calls beyond the
 * client reference.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.ActivityFeed.Models;
using Cylera.Mobile.Services.Common.Models;
using Refit;

namespace CyleRa.ActivityFeed.Client.Refit
{
    /// <summary>
    /// Each public method repeats one shape: call, check the body's success flag, unwrap the
    /// payload, catch. A new endpoint should follow the same catch order so that status codes stay
    /// attached to results.
    /// </summary>
    public class ActivityFeedServiceApiProvider : IActivityFeedServiceApiProvider
    {
        /// <summary>
        /// Set once in the constructor and shared by all methods; the class adds no locking or
        /// caching of its own around it.
        /// </summary>
        private readonly IActivityFeedServiceRefit _api;

        /// <summary>
        /// The client is stored as given, with no null check here, so a null argument would only
        /// surface when a method first uses it. That would arrive as a NullReferenceException
        /// caught by the general handler.
        /// </summary>
        public ActivityFeedServiceApiProvider(IActivityFeedServiceRefit api)
        {
            _api = api;
        }

        /// <summary>
        /// Pages through a feed's activities, with offset and limit passed unchanged to the client.
        /// For example, offset 20 and limit 10 asks the server for the third page of ten items.
        /// </summary>
        public async Task<HttpQueryResponse<List<ActivityStreamItem>>> GetFeedActivities(ActivityStreamFeedType feedType, string feedId, int offset, int limit)
        {
            try
            {
                var activityResponse = await _api.GetFeedActivities(feedType, feedId, offset, limit);
                // Both transport success and a server-reported failure flag must be checked. The
                // HTTP call can succeed while the body still reports an error, and that case
                // becomes an exception built from the body's ErrorMessage with no status code.
                if (!activityResponse.IsSuccessful)
                    return new HttpQueryResponse<List<ActivityStreamItem>>(new System.Exception(activityResponse.ErrorMessage));
                
                // Only the Activities list is passed on; other fields of the reply body are
                // dropped at this boundary.
                return new HttpQueryResponse<List<ActivityStreamItem>>(activityResponse.Activities);
            }
            catch (ApiException ex)
            {
                // ApiException is caught before System.Exception because it derives from it; the
                // reverse order would not compile. Catching it first is what lets StatusCode, such
                // as 404 or 500, reach the caller.
                return new HttpQueryResponse<List<ActivityStreamItem>>(ex, ex.StatusCode);
            }
            catch (System.Exception ex)
            {
                // Anything else thrown during the call, such as a network or deserialization
                // failure, is reported without a status code.
                return new HttpQueryResponse<List<ActivityStreamItem>>(ex);
            }
        }

        /// <summary>
        /// Same paging contract as the activity query, returning the feeds this feed follows as
        /// listed in the reply's Follows field.
        /// </summary>
        public async Task<HttpQueryResponse<List<ActivityFeedFollower>>> GetFeedFollows(ActivityStreamFeedType feedType, string feedId, int offset, int limit)
        {
            try
            {
                var followsResponse = await _api.GetFeedFollows(feedType, feedId, offset, limit);
                if (!followsResponse.IsSuccessful)
                    return new HttpQueryResponse<List<ActivityFeedFollower>>(new System.Exception(followsResponse.ErrorMessage));

                return new HttpQueryResponse<List<ActivityFeedFollower>>(followsResponse.Follows);
            }
            catch (ApiException ex)
            {
                return new HttpQueryResponse<List<ActivityFeedFollower>>(ex, ex.StatusCode);
            }
            catch (System.Exception ex)
            {
                return new HttpQueryResponse<List<ActivityFeedFollower>>(ex);
            }
        }

        public async Task<HttpQueryResponse<List<ActivityFeedFollower>>> GetFeedFollowers(ActivityStreamFeedType feedType, string feedId, int offset, int limit)
        {
            try
            {
                // Reads the same Follows property on the reply as the follows query, so both
                // methods unwrap their lists identically.
                var followersResponse = await _api.GetFeedFollowers(feedType, feedId, offset, limit);
                if (!followersResponse.IsSuccessful)
                    return new HttpQueryResponse<List<ActivityFeedFollower>>(new System.Exception(followersResponse.ErrorMessage));

                return new HttpQueryResponse<List<ActivityFeedFollower>>(followersResponse.Follows);
            }
            catch (ApiException ex)
            {
                return new HttpQueryResponse<List<ActivityFeedFollower>>(ex, ex.StatusCode);
            }
            catch (System.Exception ex)
            {
                return new HttpQueryResponse<List<ActivityFeedFollower>>(ex);
            }
        }

        /// <summary>
        /// Makes the feed named by feedType and feedId follow the one named by followFeedType and
        /// followFeedId.
        /// </summary>
        public async Task<HttpQueryResponse<bool>> FollowFeed(ActivityStreamFeedType feedType, string feedId, ActivityStreamFeedType followFeedType, string followFeedId)
        {
            try
            {
                var response = await _api.FollowFeed(feedType, feedId, followFeedType, followFeedId);
                if (!response.IsSuccessful)
                    return new HttpQueryResponse<bool>(new System.Exception(response.ErrorMessage));
                
                // A false IsSuccessful has already returned above, so the bool in a successful
                // result is always true here.
                return new HttpQueryResponse<bool>(response.IsSuccessful);
            }
            catch (ApiException ex)
            {
                return new HttpQueryResponse<bool>(ex, ex.StatusCode);
            }
            catch (System.Exception ex)
            {
                return new HttpQueryResponse<bool>(ex);
            }
        }

        /// <summary>
        /// Mirror of FollowFeed with the same argument order. It carries the same always-true bool
        /// on success.
        /// </summary>
        public async Task<HttpQueryResponse<bool>> UnfollowFeed(ActivityStreamFeedType feedType, string feedId, ActivityStreamFeedType followFeedType, string followFeedId)
        {
            try
            {
                var response = await _api.UnfollowFeed(feedType, feedId, followFeedType, followFeedId);
                if (!response.IsSuccessful)
                    return new HttpQueryResponse<bool>(new System.Exception(response.ErrorMessage));
                
                return new HttpQueryResponse<bool>(response.IsSuccessful);
            }
            catch (ApiException ex)
            {
                return new HttpQueryResponse<bool>(ex, ex.StatusCode);
            }
            catch (System.Exception ex)
            {
                return new HttpQueryResponse<bool>(ex);
            }
        }

        /// <summary>
        /// The create methods return the non-generic HttpQueryResponse. Success has no payload and
        /// is signalled only by the absence of an error.
        /// </summary>
        public async Task<HttpQueryResponse> CreateFriendRequestActivity(FriendRequestActivityRequest request)
        {
            try
            {
                var response = await _api.CreateFriendRequestActivity(request);
                if (!response.IsSuccessful)
                    return new HttpQueryResponse(new System.Exception(response.ErrorMessage));
                
                // The parameterless constructor marks success; nothing from the reply body is
                // carried forward.
                return new HttpQueryResponse();
            }
            catch (ApiException ex)
            {
                return new HttpQueryResponse(ex, ex.StatusCode);
            }
            catch (System.Exception ex)
            {
                return new HttpQueryResponse(ex);
            }
        }

        /// <summary>
        /// Same flow as the friend-request creator, differing only in the request type and the
        /// client method called.
        /// </summary>
        public async Task<HttpQueryResponse> CreateReservationInviteActivity(ReservationInviteActivityRequest request)
        {
            try
            {
                var response = await _api.CreateReservationInviteActivity(request);
                if (!response.IsSuccessful)
                    return new HttpQueryResponse(new System.Exception(response.ErrorMessage));
                
                return new HttpQueryResponse();
            }
            catch (ApiException ex)
            {
                return new HttpQueryResponse(ex, ex.StatusCode);
            }
            catch (System.Exception ex)
            {
                return new HttpQueryResponse(ex);
            }
        }

        /// <summary>
        /// Follows the same create pattern: check IsSuccessful, then return an empty success
        /// result.
        /// </summary>
        public async Task<HttpQueryResponse> CreateFacilityReviewActivity(FacilityReviewActivityRequest request)
        {
            try
            {
                var response = await _api.CreateFacilityReviewActivity(request);
                if (!response.IsSuccessful)
                    return new HttpQueryResponse(new System.Exception(response.ErrorMessage));
                
                return new HttpQueryResponse();
            }
            catch (ApiException ex)
            {
                return new HttpQueryResponse(ex, ex.StatusCode);
            }
            catch (System.Exception ex)
            {
                return new HttpQueryResponse(ex);
            }
        }

        /// <summary>
        /// Follows the same create pattern, using the score request type.
        /// </summary>
        public async Task<HttpQueryResponse> CreateScoreActivity(ScoreActivityRequest request)
        {
            try
            {
                var response = await _api.CreateScoreActivity(request);
                if (!response.IsSuccessful)
                    return new HttpQueryResponse(new System.Exception(response.ErrorMessage));
                
                return new HttpQueryResponse();
            }
            catch (ApiException ex)
            {
                return new HttpQueryResponse(ex, ex.StatusCode);
            }
            catch (System.Exception ex)
            {
                return new HttpQueryResponse(ex);
            }
        }
        
        /// <summary>
        /// Follows the same create pattern, using the reward request type.
        /// </summary>
        public async Task<HttpQueryResponse> CreateRewardActivity(RewardActivityRequest request)
        {
            try
            {
                var response = await _api.CreateRewardActivity(request);
                if (!response.IsSuccessful)
                    return new HttpQueryResponse(new System.Exception(response.ErrorMessage));
                
                return new HttpQueryResponse();
            }
            catch (ApiException ex)
            {
                return new HttpQueryResponse(ex, ex.StatusCode);
            }
            catch (System.Exception ex)
            {
                return new HttpQueryResponse(ex);
            }
        }
        
        /// <summary>
        /// Follows the same create pattern, using the reservation request type.
        /// </summary>
        public async Task<HttpQueryResponse> CreateReservationActivity(ReservationActivityRequest request)
        {
            try
            {
                var response = await _api.CreateReservationActivity(request);
                if (!response.IsSuccessful)
                    return new HttpQueryResponse(new System.Exception(response.ErrorMessage));
                
                return new HttpQueryResponse();
            }
            catch (ApiException ex)
            {
                return new HttpQueryResponse(ex, ex.StatusCode);
            }
            catch (System.Exception ex)
            {
                return new HttpQueryResponse(ex);
            }
        }

        /// <summary>
        /// Removes one activity, identified by activityId, from the feed identified by feedType and
        /// feedId.
        /// </summary>
        public async Task<HttpQueryResponse> DeleteActivity(ActivityStreamFeedType feedType, string feedId, string activityId)
        {
            try
            {
                // Unlike the other methods, no result is read here. Success is decided only by
                // whether the awaited call throws, so an error reported in a reply body would not
                // be detected.
                await _api.DeleteActivity(feedType, feedId, activityId);
                
                return new HttpQueryResponse();
            }
            catch (ApiException ex)
            {
                return new HttpQueryResponse(ex, ex.StatusCode);
            }
            catch (System.Exception ex)
            {
                return new HttpQueryResponse(ex);
            }
        }
    }
}
