/*
 * Wraps an injected API provider so that callers get plain lists and booleans instead of HTTP
 * response wrappers. Each method passes its arguments unchanged to the provider method of the same
 * name and awaits it. The list queries unwrap the result only when the response reports success,
 * the follow calls return the result flag directly, and the create and delete calls drop the
 * response. The provider is the only state, and it is set once in the constructor.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Cylera.Mobile.Services.Common.Models;
using CyleRa.ActivityFeed.Models;

namespace CyleRa.ActivityFeed.Client
{
    public class ActivityFeedService : IActivityFeedService
    {
        /// <summary>
        /// Set only by the constructor and read by every method; no other state is kept, so the
        /// service adds nothing beyond unwrapping responses.
        /// </summary>
        private readonly IActivityFeedServiceApiProvider _apiProvider;

        public ActivityFeedService(IActivityFeedServiceApiProvider apiProvider)
        {
            _apiProvider = apiProvider;
        }

        /// <summary>
        /// offset and limit go straight to the provider for paging, with no range check here. On a
        /// failed response this returns null rather than an empty list, so callers must tell null
        /// apart from an empty page.
        /// </summary>
        public async Task<List<ActivityStreamItem>> GetFeedActivities(ActivityStreamFeedType feedType, string feedId, int offset, int limit)
        {
            var response = await _apiProvider.GetFeedActivities(feedType, feedId, offset, limit);
            List<ActivityStreamItem> activities = null;
            if (response.Success)
            {
                activities = response.Result;
            }
            return activities;
        }

        public async Task DeleteActivity(ActivityStreamFeedType feedType, string feedId, string activityId)
        {
            await _apiProvider.DeleteActivity(feedType, feedId, activityId);
        }

        /// <summary>
        /// Same unwrap pattern as GetFeedActivities: the provider's list when Success is true,
        /// otherwise null.
        /// </summary>
        public async Task<List<ActivityFeedFollower>> GetFeedFollows(ActivityStreamFeedType feedType, string feedId, int offset, int limit)
        {
            var response = await _apiProvider.GetFeedFollows(feedType, feedId, offset, limit);
            List<ActivityFeedFollower> follows = null;
            if (response.Success)
            {
                follows = response.Result;
            }
            return follows;
        }

        /// <summary>
        /// Mirrors GetFeedFollows against the provider's follower query, including the null result
        /// on failure.
        /// </summary>
        public async Task<List<ActivityFeedFollower>> GetFeedFollowers(ActivityStreamFeedType feedType, string feedId, int offset, int limit)
        {
            var response = await _apiProvider.GetFeedFollowers(feedType, feedId, offset, limit);
            List<ActivityFeedFollower> follows = null;
            if (response.Success)
            {
                follows = response.Result;
            }
            return follows;
        }

        public async Task<bool> FollowFeed(ActivityStreamFeedType feedType, string feedId, ActivityStreamFeedType followFeedType, string followFeedId)
        {
            // Unlike the list queries, the outcome comes only from Result; Success is not read
            // here.
            var response = await _apiProvider.FollowFeed(feedType, feedId, followFeedType, followFeedId);
            return response.Result;
        }

        public async Task<bool> UnfollowFeed(ActivityStreamFeedType feedType, string feedId, ActivityStreamFeedType followFeedType, string followFeedId)
        {
            var response = await _apiProvider.UnfollowFeed(feedType, feedId, followFeedType, followFeedId);
            return response.Result;
        }

        /// <summary>
        /// The create methods, like DeleteActivity, await the provider and discard its response, so
        /// a caller learns of a failure only if the provider throws.
        /// </summary>
        public async Task CreateFriendRequestActivity(FriendRequestActivityRequest request)
        {
            await _apiProvider.CreateFriendRequestActivity(request);
        }

        public async Task CreateReservationInviteActivity(ReservationInviteActivityRequest request)
        {
            await _apiProvider.CreateReservationInviteActivity(request);
        }

        public async Task CreateFacilityReviewActivity(FacilityReviewActivityRequest request)
        {
            await _apiProvider.CreateFacilityReviewActivity(request);
        }

        public async Task CreateScoreActivity(ScoreActivityRequest request)
        {
            await _apiProvider.CreateScoreActivity(request);
        }

        public async Task CreateRewardActivity(RewardActivityRequest request)
        {
            await _apiProvider.CreateRewardActivity(request);
        }

        public async Task CreateReservationActivity(ReservationActivityRequest request)
        {
            await _apiProvider.CreateReservationActivity(request);
        }
    }
}
