/*
 * Feed item for an earned reward, with a reward id set from outside.
 */
namespace CyleRa.Mobile.Social.ViewModels.ActivityFeed.DataWrappers
{
    public class RewardEarnedActivityItem : ActivityFeedItem
    {
        public string RewardId { get; set; }

        public RewardEarnedActivityItem() { }
    }
}
