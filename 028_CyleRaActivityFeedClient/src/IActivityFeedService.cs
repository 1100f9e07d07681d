/*
 * Declares the contract that ActivityFeedService implements. It covers paged reads of a feed's
 * activities, follows and followers, adding or removing a follow between two feeds, deleting an
 * activity, and creating six kinds of activity from typed request objects.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CyleRa.ActivityFeed.Models;

namespace CyleRa.ActivityFeed.Client
{
    public interface IActivityFeedService
    {
        /// <summary>
        /// In ActivityFeedService, the three list reads take offset and limit for paging and return
        /// null when the underlying request fails.
        /// </summary>
        Task<List<ActivityStreamItem>> GetFeedActivities(ActivityStreamFeedType feedType, string feedId, int offset, int limit);
        Task DeleteActivity(ActivityStreamFeedType feedType, string feedId, string activityId);
        Task<List<ActivityFeedFollower>> GetFeedFollows(ActivityStreamFeedType feedType, string feedId, int offset, int limit);
        Task<List<ActivityFeedFollower>> GetFeedFollowers(ActivityStreamFeedType feedType, string feedId, int offset, int limit);
        /// <summary>
        /// The first type and id pair identifies one feed and the second pair identifies the other
        /// feed in the follow relation.
        /// </summary>
        Task<bool> FollowFeed(ActivityStreamFeedType feedType, string feedId, ActivityStreamFeedType followFeedType, string followFeedId);
        Task<bool> UnfollowFeed(ActivityStreamFeedType feedType, string feedId, ActivityStreamFeedType followFeedType, string followFeedId);
        Task CreateFriendRequestActivity(FriendRequestActivityRequest request);
        Task CreateReservationInviteActivity(ReservationInviteActivityRequest request);
        Task CreateFacilityReviewActivity(FacilityReviewActivityRequest request);
        Task CreateScoreActivity(ScoreActivityRequest request);
        Task CreateRewardActivity(RewardActivityRequest request);
        Task CreateReservationActivity(ReservationActivityRequest request);
    }
}
