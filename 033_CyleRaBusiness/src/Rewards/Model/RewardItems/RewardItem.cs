/*
 * Reward-list row for one reward. The constructor wraps the copy callback in a closure bound to
 * the constructor's code argument. ItemClick therefore passes that original code even if
 * RewardCode changes later. A null callback makes a click do nothing.
 */
using System;

namespace CyleRa.Business.Rewards.Model.RewardItems
{
    public class RewardItem : RewardItemBase
    {
        protected Action copyCodeAction;

        public string RewardName { get; set; }
        public string RewardExpirationDate { get; set; }
        public string RewardCode { get; set; }
        public RewardItemType RewardItemImage { get; set; }

        public RewardItem(string rewardName, string rewardExpirationDate, string rewardCode, RewardItemType rewardItemType, Action<string> copyCodeAction)
        {
            RewardName = rewardName;
            RewardExpirationDate = rewardExpirationDate;
            RewardCode = rewardCode;
            RewardItemImage = rewardItemType;
            this.copyCodeAction = () => { copyCodeAction?.Invoke(rewardCode); };
        }

        public virtual void ItemClick()
        {
            copyCodeAction?.Invoke();
        }
    }
}
