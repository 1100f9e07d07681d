/*
 * Describes the lower layer that ActivityFeedService calls. It has one method for each service
 * method, with the same parameters, but each returns an HttpQueryResponse wrapper so that success
 * can be checked together with the payload.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Common.Models;
using CyleRa.ActivityFeed.Models;

namespace CyleRa.ActivityFeed.Client
{
    public interface IActivityFeedServiceApiProvider
    {
        /// <summary>
        /// The typed responses carry Success and Result, and ActivityFeedService reads Result for
        /// the list queries only after Success is true.
        /// </summary>
        Task<HttpQueryResponse<List<ActivityStreamItem>>> GetFeedActivities(ActivityStreamFeedType feedType, string feedId, int offset, int limit);
        Task<HttpQueryResponse<List<ActivityFeedFollower>>> GetFeedFollows(ActivityStreamFeedType feedType, string feedId, int offset, int limit);
        Task<HttpQueryResponse<List<ActivityFeedFollower>>> GetFeedFollowers(ActivityStreamFeedType feedType, string feedId, int offset, int limit);
        Task<HttpQueryResponse<bool>> FollowFeed(ActivityStreamFeedType feedType, string feedId, ActivityStreamFeedType followFeedType, string followFeedId);
        Task<HttpQueryResponse<bool>> UnfollowFeed(ActivityStreamFeedType feedType, string feedId, ActivityStreamFeedType followFeedType, string followFeedId);
        /// <summary>
        /// The create and delete methods return the untyped HttpQueryResponse, which
        /// ActivityFeedService awaits but never inspects.
        /// </summary>
        Task<HttpQueryResponse> CreateFriendRequestActivity(FriendRequestActivityRequest request);
        Task<HttpQueryResponse> CreateReservationInviteActivity(ReservationInviteActivityRequest request);
        Task<HttpQueryResponse> CreateFacilityReviewActivity(FacilityReviewActivityRequest request);
        Task<HttpQueryResponse> CreateScoreActivity(ScoreActivityRequest request);
        Task<HttpQueryResponse> CreateRewardActivity(RewardActivityRequest request);
        Task<HttpQueryResponse> CreateReservationActivity(ReservationActivityRequest request);
        /// <summary>
        /// Declared last here but second in IActivityFeedService; member order has no effect,
        /// because implementations match members by name and signature.
        /// </summary>
        Task<HttpQueryResponse> DeleteActivity(ActivityStreamFeedType feedType, string feedId, string activityId);
    }
}
